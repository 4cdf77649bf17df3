/*
 * Reads and writes a depository back office's instruction data through the single Oracle database
 * object supplied by the base class. Each method builds one command, either a package procedure or
 * a SQL text with bind variables. It binds values taken from an InstructionsSC or
 * InstructionsParam object, runs the command, then copies output parameters back onto that object
 * or returns a scalar. Ref cursor rows reach the caller through the BorrowReader it passes in,
 * never through a return value. Every method hands exceptions to DALException.SendException and
 * disposes its command in finally, so no command outlives a call.
 */
using System;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Data;

using MM = Model.Transactions;
using DAL.CommonTableDAL;
using System.Data.Common;
using Model.Accounts;

namespace DAL.Transactions
{
    /// <summary>
    /// One instance serves one signed-in user. currentDatabase and CurrUserObj are not declared
    /// here, so they come from DALBase. Methods keep no state between calls apart from what they
    /// write into the objects they are given.
    /// </summary>
    public sealed class InstructionsDAL : DALBase
    {
        /// <summary>
        /// The user object goes to the base class; GetLDLedgerBalance later reads the financial
        /// year from it.
        /// </summary>
        public InstructionsDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Loads, in one round trip, what an existing slip needs: firm, user code, slip numbers,
        /// file type, transfer and verify options and year go in, and eight ref cursors come back
        /// through vBorrowReader. Nothing is copied into vInstructionsSC and no value is returned,
        /// so the caller must take all data from the reader.
        /// </summary>
        public void GetInstructionDetailsForUpdate(MM.InstructionsSC vInstructionsSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;
            string vResult = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerytransactions.sp_getinstructiondetails");

                // As in every procedure call in this class, SetResult runs before any parameter is
                // added, and GetResult is read only after execution; the two calls work as a pair.
                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "Infirmnumber", DbType.Int32, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "Icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vCmd, "inslipnumber", DbType.Int64, vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(vCmd, "Infiletype", DbType.Int32, vInstructionsSC.NFILETYPE);
                currentDatabase.AddInParameter(vCmd, "ictransferoption", DbType.String, vInstructionsSC.CTRANSFEROPTION);
                currentDatabase.AddInParameter(vCmd, "iccurrentyear", DbType.String, vInstructionsSC.CCURRENTYEAR);
                currentDatabase.AddInParameter(vCmd, "icverifyoption", DbType.String, vInstructionsSC.VERIFYOPTION);
                // PadRight(4) pads the text slip number with trailing spaces to at least four
                // characters, so "7" is sent as "7   " while "12345" passes unchanged. A null
                // CSLIPNO throws NullReferenceException here and ends in the catch block.
                currentDatabase.AddInParameter(vCmd, "icslipno", DbType.String, vInstructionsSC.CSLIPNO.PadRight(4));
                // The Oracle provider exposes one result set per ref cursor in the order the
                // cursor parameters are added. The caller must therefore step through the result
                // sets in this same sequence, from Cur_out_instmode to Cur_out_boholdingdetails,
                // and any reordering here must be matched there.
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_instmode");
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_exchange");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_markettype");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_transferreason");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_instpaymode");
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_relationship");
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_instdetails");
                DALDatabase.AddCursor(currentDatabase, vCmd, "Cur_out_boholdingdetails");
                // The extra true argument is passed only here and in GetEarlyPayInBOIDAndCMID, the
                // two methods whose whole output is the reader.
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader, true);
                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
            }
            catch (Exception vEx)
            {
                // A caught exception, including one from a null input, goes to SendException; if
                // that call returns normally, the method ends with whatever values were set before
                // the failure.
                DALException.SendException(vEx);
            }
            finally
            {
                // Disposing in finally releases the command whether or not the call failed; the
                // reader handed to vBorrowReader is not disposed in this method.
                if (vCmd != null) vCmd.Dispose();
            }
        }

        /// <summary>
        /// Checks a loose slip number for a firm, user code and file type. The message from
        /// GetResult is returned, and the onlasttran output is written into
        /// vInstructionsSC.NTRANSACTION as an int. Numeric inputs are bound as Double here, while
        /// GetInstructionDetailsForUpdate binds the same fields as Int32 and Int64.
        /// </summary>
        public string CheckSlipNoForLooseSlip(ref MM.InstructionsSC vInstructionsSC, string vUACT, BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;
            string msg = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.PK_getbodetails.sp_checkslipnumber");
                DALDatabase.SetResult(currentDatabase, vCmd);
                // onlasttran is declared as a string output of up to 5000 characters and is
                // converted to int only when read back.
                currentDatabase.AddOutParameter(vCmd, "onlasttran", DbType.String, 5000);

                currentDatabase.AddInParameter(vCmd, "infirmnumber", DbType.Double, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "icuact", DbType.String, vUACT);
                currentDatabase.AddInParameter(vCmd, "inslipno", DbType.Double, vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(vCmd, "infiletype", DbType.Double, vInstructionsSC.NFILETYPE);

                // Output parameters hold their values only after execution, so the GetResult and
                // GetValue calls must stay below this line.
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
                msg = DALDatabase.GetResult(currentDatabase, vCmd);
                vInstructionsSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, vCmd, "onlasttran");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return msg;
        }

        /// <summary>
        /// Loads a client's holdings for a loose slip by BO id, firm and year. Holding rows come
        /// through the cholding cursor into vBorrowReader. Name, branch, ledger balance, last bill
        /// and transaction dates, old client code and the ctrffrompool value are copied from output
        /// parameters into vInstructionsSC. No result message is read or returned.
        /// </summary>
        public void GetBOHoldingDetailsForLooseSlip(ref MM.InstructionsSC vInstructionsSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;

            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.PK_getbodetails.sp_getboholding");
                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddOutParameter(vCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "octrffrompool", DbType.String, 5000);

                currentDatabase.AddInParameter(vCmd, "infirmnumber", DbType.Double, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "icclientboid", DbType.String, vInstructionsSC.CCLIENTBOID);
                currentDatabase.AddInParameter(vCmd, "icurrentyear", DbType.String, vInstructionsSC.CCURRENTYEAR);
                DALDatabase.AddCursor(currentDatabase, vCmd, "cholding");

                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);

                vInstructionsSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, vCmd, "occlientname");
                vInstructionsSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, vCmd, "ocbranchcode");
                // The ledger balance arrives as a string output and is converted to double here,
                // while both dates stay as text in CLASTBILLDATE and CLASTTRANDATE.
                vInstructionsSC.NLEDGERBALANCE = DALDatabase.GetValue<double>(currentDatabase, vCmd, "oledgerbalance");
                vInstructionsSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, vCmd, "olastbilldate");
                vInstructionsSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, vCmd, "olasttrandate");
                vInstructionsSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, vCmd, "oldclientcode");
                vInstructionsSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, vCmd, "octrffrompool");
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
        }

       /// <summary>
       /// The fullest lookup: from firm, user code, slip numbers, option, file type, holding date
       /// and flags, the procedure returns twelve output values and a cholding cursor. The outputs
       /// overwrite the client BO id, name, branch, last transaction, issue date, balance, dates,
       /// codes, mobile number and fees code in vInstructionsSC. The procedure's message is
       /// returned.
       /// </summary>
       public string GetInstructionDetails(ref MM.InstructionsSC vInstructionsSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand vCmd = null;
            string vResult = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getrecs");

                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddOutParameter(vCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "ocmobilenumber", DbType.String, 5000);
                currentDatabase.AddOutParameter(vCmd, "ocfeescode", DbType.String, 5000);

                currentDatabase.AddInParameter(vCmd, "infirmnumber", DbType.Double, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vCmd, "inslipno", DbType.Double, vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(vCmd, "icoption", DbType.String, vInstructionsSC.COPTION);
                currentDatabase.AddInParameter(vCmd, "infiletype", DbType.Double, vInstructionsSC.NFILETYPE);
                // The holding date is sent as text in day/month/year order with a four-digit year.
                // For a DateTime, the '/' in this format is replaced by the current culture's date
                // separator, so the text depends on the thread culture.
                currentDatabase.AddInParameter(vCmd, "idholdingdate", DbType.String, vInstructionsSC.DHOLDINGDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmd, "icheckinstwise", DbType.String, vInstructionsSC.CCHECKINSTWISE);
                currentDatabase.AddInParameter(vCmd, "iconmktepayin", DbType.String, vInstructionsSC.CONMKTEPAYIN);
                currentDatabase.AddInParameter(vCmd, "icurrentyear", DbType.String, vInstructionsSC.CCURRENTYEAR);
                // The same four-character padding as in GetInstructionDetailsForUpdate is applied
                // to the text slip number.
                currentDatabase.AddInParameter(vCmd, "icslipno", DbType.String, vInstructionsSC.CSLIPNO.PadRight(4));
                DALDatabase.AddCursor(currentDatabase, vCmd, "cholding");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
                // Outputs are converted while being copied: onlasttran to int, oledgerbalance to
                // double, and oddissuedon through GetDateTime into DDISSUEDON. DDISSUEDON is the
                // same field GetNoofInstrcutions binds as icinstdate.
                vInstructionsSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, vCmd, "occlientboid");
                vInstructionsSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, vCmd, "occlientname");
                vInstructionsSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, vCmd, "ocbranchcode");
                vInstructionsSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, vCmd, "onlasttran");
                vInstructionsSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, vCmd, "oddissuedon");
                vInstructionsSC.NLEDGERBALANCE = DALDatabase.GetValue<double>(currentDatabase, vCmd, "oledgerbalance");
                vInstructionsSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, vCmd, "olastbilldate");
                vInstructionsSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, vCmd, "olasttrandate");
                vInstructionsSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, vCmd, "oldclientcode");
                vInstructionsSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, vCmd, "octrffrompool");
                // The mobile number output is stored in CCLIENTTELEPHONENO.
                vInstructionsSC.CCLIENTTELEPHONENO = DALDatabase.GetValue(currentDatabase, vCmd, "ocmobilenumber");
                vInstructionsSC.CFEESCODE = DALDatabase.GetValue(currentDatabase, vCmd, "ocfeescode");
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return vResult;
        }
        #region sp_ldledgerbal

        /// <summary>
        /// LD -LEDGER BALANCE
        /// </summary>
        /// <param name="vInstructionsSC"></param>
        /// <returns></returns>
        public double GetLDLedgerBalance(MM.InstructionsSC vInstructionsSC)
        {
            // Fetches the LD ledger balance for one client BO id and firm, with icShowBal taken
            // from CSHOWLDLEGERBALANCE. Only the balance is returned; no message is read.
            DbCommand vCmd = null;
            string msg = string.Empty;
            double vLedgerBalance = 0;

            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldledgerbal");

                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "infirmnumber", DbType.Int64, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "icclientboid", DbType.String, vInstructionsSC.CCLIENTBOID);
                // The year comes from the signed-in user's CFINANCIALYEAR, not from
                // vInstructionsSC.CCURRENTYEAR as in the other lookups.
                currentDatabase.AddInParameter(vCmd, "icurrentyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(vCmd, "icShowBal", DbType.String, vInstructionsSC.CSHOWLDLEGERBALANCE);

                // The rows of cur_out_1_table are not read in this method.
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_1_table");

                // The database object's own ExecuteReader is called here instead of the
                // DALDatabase helper with a BorrowReader.
                using (currentDatabase.ExecuteReader(vCmd))
                {
                    // The balance is taken from the ocresult output. If the call fails and
                    // SendException returns normally, vLedgerBalance stays 0, so a zero can mean
                    // either a real zero balance or a failed lookup.
                    vLedgerBalance = DALDatabase.GetValue<double>(currentDatabase, vCmd, "ocresult");
                }

            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }

            return vLedgerBalance;
        }

        #endregion sp_ldledgerbal

        #region sp_checkinwardentry WPF

        /// <summary>
        /// Asks sp_checkinwardentry for the number of slips and the quantity for a serial number,
        /// firm, file type and instruction date. Index 0 of the returned array holds the count
        /// boxed as int, and index 1 holds the quantity boxed as double, so callers must unbox with
        /// exactly those types. After a failed call that returns normally, both elements are still
        /// null.
        /// </summary>
        public object[] GetNoofInstrcutions(MM.InstructionsSC vInstructionsSC)
        {
            DbCommand vCmd = null;
            object[] vDetails = new object[2];

            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_checkinwardentry");

                DALDatabase.SetResult(currentDatabase, vCmd);

                //OUT Parameters
                currentDatabase.AddOutParameter(vCmd, "onoofslipes", DbType.Int32, 5000);
                currentDatabase.AddOutParameter(vCmd, "oquantity", DbType.Double, 5000);

                //IN Parameters
                currentDatabase.AddInParameter(vCmd, "infirmnumber", DbType.Int32, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmd, "inserialno", DbType.Int64, vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(vCmd, "infiletype", DbType.Int32, vInstructionsSC.NFILETYPE);
                // DDISSUEDON is bound as a DateTime here, while GetInstructionDetails sends
                // DHOLDINGDATE as formatted text.
                currentDatabase.AddInParameter(vCmd, "icinstdate", DbType.DateTime, vInstructionsSC.DDISSUEDON);

                using (currentDatabase.ExecuteReader(vCmd))
                {
                    // The slip count is read from the output named onoofslipes, with the spelling the
                    // parameter was added under.
                    vDetails[0] = DALDatabase.GetValue<int>(currentDatabase, vCmd, "onoofslipes");
                    vDetails[1] = DALDatabase.GetValue<double>(currentDatabase, vCmd, "oquantity");
                }
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }

            return vDetails;
        }

        #endregion sp_checkinwardentry WPF

        #region CMIDDetails

        /// <summary>
        /// Looks up a clearing member's name by CM id and exchange id, using Oracle ':' bind
        /// variables. The exchange id is sent as a string. As a scalar query, only the first row's
        /// value is used if several rows match.
        /// </summary>
        public string CheckCMIDDetails(string vCMID, string vExchangeID)
        {
            DbCommand vCmd = null;
            string vCMName = string.Empty;
            string vSql = string.Empty;

            try
            {
                vSql = "select ccmname from tblcmid where ccmid=:ccmid and nexchangeid = :nexchangeid";
                vCmd = currentDatabase.GetSqlStringCommand(vSql);
                currentDatabase.AddInParameter(vCmd, "ccmid", DbType.String, vCMID);
                currentDatabase.AddInParameter(vCmd, "nexchangeid", DbType.String, vExchangeID);
                vCMName = DALDatabase.ExecuteScalarString(currentDatabase, vCmd);
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }

            return vCMName;
        }

        #endregion CMIDDetails

        #region Settlement Details

        /// <summary>
        /// Returns the settlement date of a settlement id as text from a scalar query; the alias
        /// cSettDate has no effect on that value. Callers that need a DateTime must parse the
        /// string themselves.
        /// </summary>
        public string CheckSettlementDetails(string vSettlement)
        {
            DbCommand vCmd = null;
            string vResult = string.Empty;
            string vSql = string.Empty;
            try
            {
                vSql = " select DSETTLEMENTDATE as cSettDate from tblsetmast where csettlementid=:csettlementid";
                vCmd = currentDatabase.GetSqlStringCommand(vSql);
                currentDatabase.AddInParameter(vCmd, "csettlementid", DbType.String, vSettlement);
                vResult = DALDatabase.ExecuteScalarString(currentDatabase, vCmd);
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return vResult;
        }

        #endregion Settlement Details

        #region NSDL DPName

        /// <summary>
        /// Returns the NSDL DP name for a DP id through a single bound scalar query.
        /// </summary>
        public string GetNSDLDPName(string vNSDLDPID)
        {
            DbCommand vCmd = null;
            string vResult = string.Empty;
            string vSql = string.Empty;

            try
            {
                vSql = "select cDpName from tblnsdldp where cDpId=:cdpid";
                vCmd = currentDatabase.GetSqlStringCommand(vSql);
                currentDatabase.AddInParameter(vCmd, "cdpid", DbType.String, vNSDLDPID);
                vResult = DALDatabase.ExecuteScalarString(currentDatabase, vCmd);
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return vResult;
        }

        #endregion NSDL DPName

        #region GetISINClosingRate

        /// <summary>
        /// Returns the closing rate stored for an ISIN in tblmarket. The initial 0 is returned if
        /// the query throws and SendException returns normally.
        /// </summary>
        public double GetISINClosingRate(string vISINCode)
        {
            DbCommand vCmd = null;
            double vResult = 0;
            string vSql = string.Empty;

            try
            {
                vSql = "select nclosingrate from tblmarket where cisincode=:cisincode";
                vCmd = currentDatabase.GetSqlStringCommand(vSql);
                currentDatabase.AddInParameter(vCmd, "cisincode", DbType.String, vISINCode);
                vResult = DALDatabase.ExecuteScalarDouble(currentDatabase, vCmd);
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return vResult;
        }
        #endregion GetISINClosingRate

        #region BO ID and CM ID

        /// <summary>
        /// Fills vBorrowReader with one row per clearing member of the given exchange, giving the
        /// CM id, CM name, early pay-in BO id and a counterparty name. The exchange id is formatted
        /// straight into the SQL text; because it is an int, only digits and a minus sign can
        /// appear there.
        /// </summary>
        public void GetEarlyPayInBOIDAndCMID(int vExchangeID, int vFirmNumber, BorrowReader  vBorrowReader)
        {
            DbCommand vCmd = null;
            string vResult = string.Empty;
            string vSql = string.Empty;

            try
            {
                // Each (+) makes an outer join, so every tblexchcmid row of the exchange appears
                // even without a CM name, client or DP match. counterboid becomes a single space
                // when no early pay-in BO id is set. counterclientname prefers the client name
                // from tblclmast and falls back to the DP name from x, whose DP id is characters 3
                // to 8 of the BO id. For "AB123456CDEF", substr(...,3,6) gives "123456" and
                // to_number gives 123456. If those characters are not numeric, to_number raises an
                // Oracle error that stops the query.
                vSql = string.Format(@"select tblexchcmid.ccmid, tblcmid.ccmname,nvl(tblexchcmid.cearlypayinboid,' ') as counterboid,decode(clmast.cclientname, null, x.cdpname, clmast.cclientname) as counterclientname
                                        from tblexchcmid, tblcmid,tblclmast clmast,
                                        (select to_number(substr(tblexchcmid.cearlypayinboid, 3, 6)) as ndpid, tbldpmast.cdpname as cdpname, tblexchcmid.ccmid
                                           from tbldpmast, tblexchcmid
                                           where to_number(substr(tblexchcmid.cearlypayinboid, 3, 6)) = tbldpmast.ndpid) x

                                        where tblexchcmid.nexchangeid={0}
                                        and tblexchcmid.nexchangeid=tblcmid.nexchangeid (+)
                                        and tblexchcmid.ccmid = tblcmid.ccmid (+)
                                        and tblexchcmid.cearlypayinboid = clmast.cclientboid(+)
                                        and to_number(substr(tblexchcmid.cearlypayinboid, 3, 6)) = x.ndpid(+) 
                                        and tblexchcmid.ccmid = x.ccmid(+)", vExchangeID);

                vCmd = currentDatabase.GetSqlStringCommand(vSql);
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader, true);
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
        }

        #endregion BO ID and CM ID
        #region Save off market
        /// <summary>
        /// Submits an off-market instruction to sp_offmarketwpf. The user code, loose-slip flag,
        /// file name and scanned file content go in, and an empty directory is always sent. The
        /// record-details cursor goes to vBorrowReader, and the procedure's result from GetResult
        /// is returned. SaveOnMarketEarlyPayIn and SaveInterdepository bind the identical parameter
        /// list and differ only in the procedure they call.
        /// </summary>
        public string SaveOffMarket(MM.InstructionsParam vParam, string vIUACT, string vFileName, BorrowReader  vBorrowReader)
        {

            DbCommand vCmd = null;
            string vResult = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_offmarketwpf");
                DALDatabase.SetResult(currentDatabase, vCmd);
                currentDatabase.AddInParameter(vCmd, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vCmd, "iclooseslip", DbType.String, vParam.iclooseslip);
                currentDatabase.AddInParameter(vCmd, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(vCmd, "icfiledir", DbType.String, "");
                // The procedure's icinstfilename argument receives the scanned file content from
                // CSCANFILECONTENT, not a file name.
                currentDatabase.AddInParameter(vCmd, "icinstfilename", DbType.String, vParam.CSCANFILECONTENT);
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);

                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return vResult;
        }
        #endregion Save off market

        #region Save for onmarket earlypayin

        /// <summary>
        /// Sends the same five inputs as SaveOffMarket to Sp_onmarket for on-market early pay-in,
        /// with the record-details cursor going to vBorrowReader.
        /// </summary>
        public string SaveOnMarketEarlyPayIn(MM.InstructionsParam vParam, string vIUACT, string vFileName, BorrowReader  vBorrowReader)
        {
            DbCommand vCmd = null;
            string vResult = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_onmarket");

                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vCmd, "iclooseslip", DbType.String, vParam.iclooseslip);
                currentDatabase.AddInParameter(vCmd, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(vCmd, "icfiledir", DbType.String, "");
                currentDatabase.AddInParameter(vCmd, "icinstfilename", DbType.String, vParam.CSCANFILECONTENT);
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);
                // Analyser.AnalyseParameter runs after execution and before the result is read;
                // this is the only save method that calls it.
                Analyser.AnalyseParameter(vCmd, false);
                vResult = DALDatabase.GetResult(currentDatabase, vCmd);
            }

            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }
            return vResult;
        }

        #endregion Save for onmarket earlypayin

        #region Save interdepository
        /// <summary>
        /// Sends the same five inputs again, this time to sp_interdepowpf for inter-depository
        /// transfers, and returns the result message unchanged.
        /// </summary>
        public string SaveInterdepository(MM.InstructionsParam vParam, string vIUACT, string vFileName, BorrowReader  vBorrowReader)
        {

            DbCommand vCmd = null;
            string msg = string.Empty;
            try
            {
                vCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_interdepowpf");

                DALDatabase.SetResult(currentDatabase, vCmd);

                currentDatabase.AddInParameter(vCmd, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vCmd, "iclooseslip", DbType.String, vParam.iclooseslip);
                currentDatabase.AddInParameter(vCmd, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(vCmd, "icfiledir", DbType.String, "");
                currentDatabase.AddInParameter(vCmd, "icinstfilename", DbType.String, vParam.CSCANFILECONTENT);
                DALDatabase.AddCursor(currentDatabase, vCmd, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, vCmd, vBorrowReader);

                // Reading the result after ExecuteReader follows the same rule as the other
                // methods: output values exist only once the procedure has run.
                msg = DALDatabase.GetResult(currentDatabase, vCmd);
            }
            catch (Exception vEx)
            {
                DALException.SendException(vEx);
            }
            finally
            {
                if (vCmd != null) vCmd.Dispose();
            }

            return msg;
        }

        #endregion Save interdepository
    }
}
