/*
 * Data access for stopping slips: it checks which slips in a range are already stopped, lists
 * stopped slips and instructions for the book or POA windows, stops a slip range, and loads the
 * cancel status list. Each method builds one command on the current database, disposes it in
 * finally and passes exceptions to DALException.SendException. The readers stream cursors into the
 * caller's BorrowReader, while GetStoppedSlip and StopCheck return the procedure's result text. In
 * StopCheck, the option "POA" selects the POA procedure and parameters, and any other option takes
 * the client path.
 */
using System;
using System.Data;
using BelmeRa.Model.Masters.SlipInformation;
using BelmeRa.Model.Masters;
using System.Data.Common;
using BelmeRa.Model;

namespace DAL.Masters
{
    /// <summary>
    /// All methods which are accessing DB - Masters...ChequeSlipInfo classes (for stopped,destroyed cheques)  has to be
    /// put here
    /// Created DAL base to have current database and current user details of class DALDatabase
    /// </summary>
    public sealed class StopDestroySlipDAL : DALBase
    {
        #region Public Member Functions

        /// <summary>
        /// Constructor - to access the logged in user details
        /// </summary>
        public StopDestroySlipDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Check whether the Slip Nos. are Stopped
        /// </summary>
        public string GetStoppedSlip(StopSlipParamSC vStopSlip, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string strRet = string.Empty, strCommandText = string.Empty;
            try
            {


                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getstoppedslipsdata");

                DALDatabase.SetResult(currentDatabase, cmd);
                // The slip range is bound as Int64 here, while GetAllStoppedSlip and
                // GetAllInstruction bind their ranges as Int32.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Double, vStopSlip.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "infromslipno", DbType.Int64, vStopSlip.NFROMSLIPNO);
                currentDatabase.AddInParameter(cmd, "intoslipno", DbType.Int64, vStopSlip.NTOSLIPNO);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vStopSlip.COPTION);
                // A null or empty slip number string is replaced by four spaces, so the procedure
                // never receives an empty icslipno.
                currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, (vStopSlip.CSLIPNOFROM != null && vStopSlip.CSLIPNOFROM != string.Empty) ? vStopSlip.CSLIPNOFROM : "    ");
                // Six output cursors are registered on one command: stopped slips, stop details,
                // on-market, off-market, cur_out_interdepo and early pay-in. One procedure call
                // therefore supplies all of them to the reader.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_stoppedslips");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_stopdetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_onmarket");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_offmarket");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_interdepo");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_earlypayin");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                // The result text is read after the reader has run and is returned as is. It stays
                // empty if the exception path is taken and SendException returns.
                strRet = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return strRet;


        }






        /// <summary>
        /// To get count of all stopped slips to validate while approving.
        /// </summary>
        public void GetAllStoppedSlip(int vFirmNumber, WindowType vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string strRet = string.Empty;
                      
            string strSPName = string.Empty;
            try
            {
                // BookSlipInfo uses sp_allstoppedslips. Every other window type uses
                // sp_allstoppedslipspoa, which is sent neither the firm number nor the client BO
                // id.
                if (vWindowType == WindowType.BookSlipInfo)
                    strSPName = "dpcdsl.pk_slipinformation.sp_allstoppedslips";
                else
                    strSPName = "dpcdsl.pk_slipinformation.sp_allstoppedslipspoa";

                cmd = currentDatabase.GetStoredProcCommand(strSPName);
                DALDatabase.SetResult(currentDatabase, cmd);
                if (vWindowType == WindowType.BookSlipInfo)
                {
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                }
                // Both range bounds are fixed at zero for either procedure, so vFirmNumber, sent
                // only for the book window, is the only filter the caller supplies.
                currentDatabase.AddInParameter(cmd, "infromslipno", DbType.Int32, 0);
                currentDatabase.AddInParameter(cmd, "intoslipno", DbType.Int32, 0);
                if (vWindowType == WindowType.BookSlipInfo)
                {
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, "");
                }
                DALDatabase.AddCursor(currentDatabase, cmd, "cinstructions");
                // Results reach the caller only through vBorrowReader; the method itself returns
                // nothing.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader,true);
                strRet = DALDatabase.GetResult(currentDatabase, cmd);
            }


            catch (Exception e)
            {
                DALException.SendException(e);

            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            



        }





        /// <summary>
        /// Getting all instruction from slip_control.
        /// </summary>
        public void GetAllInstruction(SlipInfoSC vSlipInfoSC, int vStartSlipNo, int vEndSlipNo, WindowType vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string strRet = string.Empty;                     
            string strSPName = string.Empty;
            try
            {
                // Uses the same window rule as GetAllStoppedSlip, but here firm, client BO id,
                // slip range and file type are sent to either procedure.
                if (vWindowType == WindowType.BookSlipInfo)
                    strSPName = "dpcdsl.pk_slipinformation.sp_getallinstructions";
                else
                    strSPName = "dpcdsl.pk_slipinformation.sp_getallinstructionspoa";

                cmd = currentDatabase.GetStoredProcCommand(strSPName);
                DALDatabase.SetResult(currentDatabase, cmd);
                // Unlike GetAllStoppedSlip, the range here is the caller's vStartSlipNo to
                // vEndSlipNo rather than fixed zeros.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vSlipInfoSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vSlipInfoSC.CCLIENTBOID);
                currentDatabase.AddInParameter(cmd, "infromslipno", DbType.Int32, vStartSlipNo);
                currentDatabase.AddInParameter(cmd, "intoslipno", DbType.Int32, vEndSlipNo);
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vSlipInfoSC.NFILETYPE);

                DALDatabase.AddCursor(currentDatabase, cmd, "cinstructions");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                strRet = DALDatabase.GetResult(currentDatabase, cmd);
            }



            catch (Exception e)
            {
                DALException.SendException(e);

            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
 
        }





        /// <summary>
        /// Checking the slip info and updating the slip with new operator.
        /// </summary>
        public string StopCheck(StopSlipParamSC vStopSlip, string vUact, int vSlipNo, string vOperator)
        {
            DbCommand cmd = null;
            string strRet = default(string);
            try
            {
                // The role checks use TelraVio's ValidateConnection on the same database
                // connection as the stop itself.
                TelraVio.ValidateConnection objValidateStplDll = new TelraVio.ValidateConnection();
                objValidateStplDll.OraConnection = currentDatabase;

                // Client and POA each require their own stop-others role for the logged-in user,
                // and any reply other than OK is handed to DALException.SendMessage. An option
                // other than these two skips the role check entirely.
                if (vStopSlip.COPTION == "Client")
                {
                    string strRights = objValidateStplDll.checkRoles("CDSLDISBOOKSTOPOTHERS", this.CurrUserObj.LoginName, 0);
                    if (strRights != "OK")
                        DALException.SendMessage(strRights);
                }
                else if (vStopSlip.COPTION == "POA")
                {
                    string strRights = objValidateStplDll.checkRoles("CDSLDISPOASTOPOTHERS", this.CurrUserObj.LoginName, 0);
                    if (strRights != "OK")
                        DALException.SendMessage(strRights);
                }

                // Only "POA" selects sp_poachequestop; "Client" and any other option use
                // sp_clientchequestop.
                if (vStopSlip.COPTION == "POA")
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_poachequestop");
                else
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_clientchequestop");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vStopSlip.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vUact);

                // The holder id follows the same split: the POA id for POA, and the client BO id
                // otherwise.
                if (vStopSlip.COPTION == "POA")
                    currentDatabase.AddInParameter(cmd, "icpoaid", DbType.String, vStopSlip.POAID);
                else
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vStopSlip.CCLIENTBOID);

                currentDatabase.AddInParameter(cmd, "instartslipno", DbType.Int64, vStopSlip.NFROMSLIPNO);
                currentDatabase.AddInParameter(cmd, "inendslipno", DbType.Int64, vStopSlip.NTOSLIPNO);
                currentDatabase.AddInParameter(cmd, "icremarks", DbType.String, vStopSlip.CREMARK);
                currentDatabase.AddInParameter(cmd, "inslipno", DbType.Int32, vSlipNo);
                currentDatabase.AddInParameter(cmd, "instopped", DbType.Int32, vStopSlip.NSTOPPED);
                currentDatabase.AddInParameter(cmd, "icoperator", DbType.String, vOperator);
                // Dates are sent as dd/MM/yyyy text rather than as date parameters: a two-digit
                // day, a two-digit month and a four-digit year, separated by slashes.
                currentDatabase.AddInParameter(cmd, "idstoppeddate", DbType.String, vStopSlip.DSTOPPEDDATE.ToString("dd/MM/yyyy"));
                // Same rule as in GetStoppedSlip: a null or empty CSLIPNOFROM is sent as four
                // spaces.
                currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, (vStopSlip.CSLIPNOFROM != null && vStopSlip.CSLIPNOFROM != string.Empty) ? vStopSlip.CSLIPNOFROM : "    ");
                // The DIS book type is added only for the client procedure.
                if (vStopSlip.COPTION != "POA")
                currentDatabase.AddInParameter(cmd, "icdisbooktype", DbType.String, vStopSlip.CDISBOOKTYPE);
                // CCANCELREMARK is converted with Convert.ToInt32, so text such as "3" becomes 3
                // and null becomes 0. Non-numeric text throws and lands in the catch.
                currentDatabase.AddInParameter(cmd, "indisstatus", DbType.Int32, Convert.ToInt32(vStopSlip.CCANCELREMARK));
                // The receipt date is added only for exactly "Client", so any other non-POA option
                // reaches the client procedure without it.
                if (vStopSlip.COPTION == "Client")
                {
                    currentDatabase.AddInParameter(cmd, "indateofreceipt", DbType.String, vStopSlip.DDATEOFRECEIPT.ToString("dd/MM/yyyy"));
                }
                currentDatabase.ExecuteNonQuery(cmd);
                strRet = DALDatabase.GetResult(currentDatabase, cmd);
            }


            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            
            // Returns the procedure's result text. It stays null, its default, if the exception
            // path is taken and SendException returns.
            return strRet;
        }


        public void GetCancelComboList( BorrowReader vBorrowReader)
        {
 
		    DbCommand cmd = null;
		    try
		    {
            // Uses inline SQL instead of a stored procedure. The quoted aliases, spaces included,
            // become the column names the caller reads, and rows come back ordered by cancel code.
            string strCommandText="select TBLCDSLDISCANCEL.cdisstatusdesc as \"Cancel Description\", TBLCDSLDISCANCEL.ndisstatus as \"Cancel Code\" from TBLCDSLDISCANCEL order by TBLCDSLDISCANCEL.ndisstatus";
		    cmd = currentDatabase.GetSqlStringCommand(strCommandText);
            DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
		    }
		    catch (Exception e)
		    {
		        DALException.SendException(e);
		    }
		    finally
		    {
		        if (cmd != null) cmd.Dispose();
		    }
		
        }
        #endregion
    }

}
