/*
 * Data access for instruction slip entry: stored procedure calls that look up slip, client and
 * holding details, plain parameterised SQL lookups for reference names and rates, and the
 * procedures that save off-market, on-market early pay-in and interdepository instructions. Each
 * method builds its own command on the DALBase database, binds inputs from an InstructionsSC or
 * InstructionsParam and then reads results back in one of three ways: cursors streamed into a
 * caller's BorrowReader, output parameters copied onto a ref criteria object, or a status string
 * from the SetResult/GetResult pair. SetResult is always called before execution and GetResult
 * after it. Exceptions go to DALException.SendException and commands are disposed in finally.
 */
using System;
using System.Data.Common;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data;
using BelmeRa.Model.Transactions;


namespace DAL.Transactions
{
    public sealed class InstructionsDAL : DALBase
    {
        #region Constructor

        public InstructionsDAL(UserSC vCurrUserObj) : base (vCurrUserObj)
        {
        }

        #endregion

        /// <summary>
        /// Streams eight cursors (instruction modes, exchanges, market types, transfer reasons, pay
        /// modes, relationships, instruction details and BO holdings) into vBorrowReader in one
        /// call. The reader gets them in the order they are registered below, so adding or
        /// reordering a cursor changes which result set the caller sees at each position.
        /// </summary>
        public void GetInstructionDetailsForUpdate(InstructionsSC vInstructionsSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            // Filled from GetResult after execution, but the method returns void, so callers see
            // only the reader contents.
            string result = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerytransactions.sp_getinstructiondetails");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "inslipnumber", DbType.Int64, vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "Infiletype", DbType.Int32, vInstructionsSC.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "ictransferoption", DbType.String, vInstructionsSC.CTRANSFEROPTION);
                currentDatabase.AddInParameter(dbCommand, "iccurrentyear", DbType.String, vInstructionsSC.CCURRENTYEAR);
                currentDatabase.AddInParameter(dbCommand, "icverifyoption", DbType.String, vInstructionsSC.VERIFYOPTION);
                // PadRight(4) pads with spaces to at least four characters: "7" becomes "7"
                // followed by three spaces, while "12345" is left as it is. A null CSLIPNO throws
                // here, and the exception is routed to SendException.
                currentDatabase.AddInParameter(dbCommand, "icslipno", DbType.String, vInstructionsSC.CSLIPNO.PadRight(4));

                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_instmode");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_exchange");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_markettype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_transferreason");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_instpaymode");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_relationship");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_instdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_boholdingdetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);

                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }


        /// <summary>
        /// Checks a loose slip number and returns the status text from GetResult. Because
        /// vInstructionsSC is passed by ref, NTRANSACTION is also set from the procedure's
        /// last-transaction output.
        /// </summary>
        public string CheckSlipNoForLooseSlip(ref InstructionsSC vInstructionsSC, string vUACT, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_getbodetails.sp_checkslipnumber");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                // Declared as a 5000-character string output even though it is read back as an int
                // below; GetValue<int> does the conversion.
                currentDatabase.AddOutParameter(dbCommand, "onlasttran", DbType.String,5000);
                // The firm, slip and file-type numbers are bound as DbType.Double here, whereas
                // other methods bind the same fields as Int32 or Int64.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vUACT);
                currentDatabase.AddInParameter(dbCommand, "inslipno", DbType.Double, vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Double, vInstructionsSC.NFILETYPE);

                // No cursor is registered for this call; the useful results are the output
                // parameter and the GetResult status read afterwards.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

                result = DALDatabase.GetResult(currentDatabase, dbCommand);
                // Output parameters can be read only once execution has finished, so these reads
                // must stay after ExecuteReader.
                vInstructionsSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommand, "onlasttran");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }


        /// <summary>
        /// Looks up a client's BO holdings by client BOID and year. The holding rows go to
        /// vBorrowReader through the "cholding" cursor, and the client's name, branch, ledger
        /// balance, dates, old code and pool flag are copied onto vInstructionsSC from output
        /// parameters.
        /// </summary>
        public void GetBOHoldingDetailsForLooseSlip(ref InstructionsSC vInstructionsSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.PK_getbodetails.sp_getboholding");
                // SetResult is called although this method never calls GetResult, so the status it
                // prepares is not read.
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddOutParameter(dbCommand, "occlientname", DbType.String,5000);
                currentDatabase.AddOutParameter(dbCommand, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "octrffrompool", DbType.String, 5000);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vInstructionsSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", DbType.String, vInstructionsSC.CCURRENTYEAR);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cholding");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

                vInstructionsSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCommand, "occlientname");
                vInstructionsSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCommand, "ocbranchcode");
                // The ledger balance comes back as a string output and is converted to double
                // here; the other fields stay as strings.
                vInstructionsSC.NLEDGERBALANCE = DALDatabase.GetValue<double>(currentDatabase, dbCommand, "oledgerbalance");
                vInstructionsSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCommand, "olastbilldate");
                vInstructionsSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, dbCommand, "olasttrandate");
                vInstructionsSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCommand, "oldclientcode");
                vInstructionsSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCommand, "octrffrompool");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }


        /// <summary>
        /// Main slip lookup. It binds slip, option, holding-date and year inputs, streams holdings
        /// into vBorrowReader, returns the GetResult status and copies twelve output values onto
        /// vInstructionsSC, including the client BOID that GetBOHoldingDetailsForLooseSlip takes as
        /// an input.
        /// </summary>
        public string GetInstructionDetails(ref InstructionsSC vInstructionsSC, string vIUACT, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getrecs");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddOutParameter(dbCommand, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "ocmobilenumber", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCommand, "ocfeescode", DbType.String, 5000);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "inslipno", DbType.Double,vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vInstructionsSC.COPTION);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Double, vInstructionsSC.NFILETYPE);
                // InvariantCulture keeps the '/' literal, so the text is always a two-digit day,
                // two-digit month and four-digit year joined by slashes, whatever the server
                // culture. The instruction status methods format dates without this.
                currentDatabase.AddInParameter(dbCommand, "idholdingdate", DbType.String, vInstructionsSC.DHOLDINGDATE.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(dbCommand, "icheckinstwise", DbType.String, vInstructionsSC.CCHECKINSTWISE);
                currentDatabase.AddInParameter(dbCommand, "iconmktepayin", DbType.String, vInstructionsSC.CONMKTEPAYIN);
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", DbType.String, vInstructionsSC.CCURRENTYEAR);
                // Padded the same way as in GetInstructionDetailsForUpdate, so both procedures
                // receive the slip text in the same four-character minimum form.
                currentDatabase.AddInParameter(dbCommand, "icslipno", DbType.String, vInstructionsSC.CSLIPNO.PadRight(4));

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cholding");
                
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);

                result = DALDatabase.GetResult(currentDatabase, dbCommand);
                vInstructionsSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCommand, "occlientboid");
                vInstructionsSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCommand, "occlientname");
                vInstructionsSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCommand, "ocbranchcode");
                vInstructionsSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCommand, "onlasttran");
                // The issue date is parsed from its string output by GetDateTime rather than kept
                // as text like the bill and transaction dates.
                vInstructionsSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCommand, "oddissuedon");
                vInstructionsSC.NLEDGERBALANCE = DALDatabase.GetValue<double>(currentDatabase, dbCommand, "oledgerbalance");
                vInstructionsSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCommand, "olastbilldate");
                vInstructionsSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, dbCommand, "olasttrandate");
                vInstructionsSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCommand, "oldclientcode");
                vInstructionsSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCommand, "octrffrompool");
                vInstructionsSC.CCLIENTTELEPHONENO = DALDatabase.GetValue(currentDatabase, dbCommand, "ocmobilenumber");
                vInstructionsSC.CFEESCODE = DALDatabase.GetValue(currentDatabase, dbCommand, "ocfeescode");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Returns the client's ledger balance as a double. The financial year comes from the
        /// logged-in user (CurrUserObj.CFINANCIALYEAR), not from the criteria object's
        /// CCURRENTYEAR. The return value is 0.00 when the call fails and SendException does not
        /// throw.
        /// </summary>
        public double GetLDLedgerBalance(InstructionsSC vInstructionsSC)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;
           
            double retValue=0.00;

            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldledgerbal");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vInstructionsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vInstructionsSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCommand, "icurrentyear", DbType.String, this.CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCommand, "icShowBal", DbType.String, vInstructionsSC.CSHOWLDLEGERBALANCE);

              


                // A cursor is registered, but its rows are never read; only the output value is
                // used.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_1_table");



                // The reader is disposed at once because only output values are wanted, and in
                // ADO.NET output parameters are filled only after the reader has been closed.
                currentDatabase.ExecuteReader(dbCommand).Dispose();

                retValue = DALDatabase.GetValue<Double>(currentDatabase, dbCommand, "ocresult");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return retValue;

        }


        /// <summary>
        /// Returns a two-element array: index 0 is the slip count as an Int32 and index 1 the
        /// quantity as a Double, both from output parameters. If the call fails and SendException
        /// does not throw, both entries stay null, so callers must check for null before unboxing.
        /// </summary>
        public object[] GetNoofInstrcutions(InstructionsSC vInstructionsSC)
        {
            DbCommand dbCommand = null;
            object[] objretoutvalue = new object[2];
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_checkinwardentry");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddOutParameter(dbCommand, "onoofslipes", DbType.Int32, 5000);
                currentDatabase.AddOutParameter(dbCommand, "oquantity", DbType.Double, 5000);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vInstructionsSC.NFIRMNUMBER);
                // The slip number is bound under the name "inserialno", not the "inslipno" the
                // other procedures use.
                currentDatabase.AddInParameter(dbCommand, "inserialno", DbType.Int64, vInstructionsSC.NSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vInstructionsSC.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icinstdate", DbType.DateTime, vInstructionsSC.DDISSUEDON);

                
                // The reader is closed straight away so that the two output parameters below are
                // filled.
                currentDatabase.ExecuteReader(dbCommand).Dispose();

                objretoutvalue[0] = DALDatabase.GetValue<Int32>(currentDatabase, dbCommand, "onoofslipes");
                objretoutvalue[1] = DALDatabase.GetValue<Double>(currentDatabase, dbCommand, "oquantity");

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return objretoutvalue;
        }

        /// <summary>
        /// Returns the clearing member name for a CM id within an exchange, read as a string by
        /// ExecuteScalarString.
        /// </summary>
        public string CheckCMIDDetails(string vCMID, string vExchangeID)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;
            string cSelectQuery = string.Empty;

            try
            {
                // The ":name" placeholders are bound as parameters, so the values are not spliced
                // into the SQL text.
                cSelectQuery = "select ccmname from TBLCDSLCMID where ccmid=:pcmid and trim(cexchangeid) = :pexchangeid";

                dbCommand = currentDatabase.GetSqlStringCommand(cSelectQuery);
                currentDatabase.AddInParameter(dbCommand, "pcmid", DbType.String, vCMID);
                // Both sides are trimmed: the SQL trims the stored exchange id and the argument is
                // trimmed here, so a stored value padded with spaces still matches. A null
                // vExchangeID throws at Trim and goes to SendException.
                currentDatabase.AddInParameter(dbCommand, "pexchangeid", DbType.String, vExchangeID.Trim());
                result = DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;    
        }

        /// <summary>
        /// Returns the settlement date for a settlement id. The date column is returned as text by
        /// ExecuteScalarString, so its format is whatever that conversion produces.
        /// </summary>
        public string CheckSettlementDetails(string vSettlement)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;
            string cSelectQuery = string.Empty;

            try
            {
                cSelectQuery = " select DSETTLEMENTDATE as cSettDate from TBLCDSLSETMAST where csettlementid=:psettlementid";
                dbCommand = currentDatabase.GetSqlStringCommand(cSelectQuery);
                currentDatabase.AddInParameter(dbCommand, "psettlementid", DbType.String, vSettlement);
                result = DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Returns the DP name stored for the given depository participant id, again as a single
        /// scalar string.
        /// </summary>
        public string GetNSDLDPName(string vNSDLDPID)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;
            string cSelectQuery = string.Empty;

            try
            {
                cSelectQuery = "select cDpName from TBLCDSLNSDLDP where cDpId=:pdpid";
                dbCommand = currentDatabase.GetSqlStringCommand(cSelectQuery);
                currentDatabase.AddInParameter(dbCommand, "pdpid", DbType.String, vNSDLDPID);
                result = DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Returns the closing rate of an ISIN as a double; result starts at 0 and stays 0 if the
        /// call fails and SendException does not throw.
        /// </summary>
        public double GetISINClosingRate(string vISINCode)
        {
            DbCommand dbCommand = null;
            double result = 0;
            string cSelectQuery = string.Empty;

            try
            {
                cSelectQuery = "select nclosingrate from TBLCDSLMARKET where cisincode=:pisincode";
                dbCommand = currentDatabase.GetSqlStringCommand(cSelectQuery);
                currentDatabase.AddInParameter(dbCommand, "pisincode", DbType.String, vISINCode);
                result = DALDatabase.ExecuteScalarDouble(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Streams one row for every CM id set up for the exchange, giving the CM name, the early
        /// pay-in counter BOID and a counter name, into vBorrowReader. vFirmNumber is not used by
        /// the query.
        /// </summary>
        public void GetEarlyPayInBOIDAndCMID(string vExchangeID, int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string cSelectQuery = string.Empty;

            try
            {
                // All joins marked (+) are Oracle outer joins, so a CM row is kept even when its
                // name, client or DP is missing. nvl turns a null BOID into a single space.
                // substr(...,3,6) takes the six characters starting at position 3 of the BOID and
                // converts them to a number to match a DP id. decode uses the client master name
                // when one is found, and otherwise the DP name from the inline view.
                cSelectQuery = @"select TBLCDSLEXCHCMID.ccmid, TBLCDSLCMID.ccmname,nvl(TBLCDSLEXCHCMID.cearlypayinboid,' ') as counterboid,decode(clmast.cclientname, null, x.cdpname, clmast.cclientname) as counterclientname
                                        from TBLCDSLEXCHCMID, TBLCDSLCMID,TBLCDSLCLMAST clmast,
                                        (select to_number(substr(TBLCDSLEXCHCMID.cearlypayinboid, 3, 6)) as ndpid, TBLCDSLDPMAST.cdpname as cdpname, TBLCDSLEXCHCMID.ccmid
                                           from TBLCDSLDPMAST, TBLCDSLEXCHCMID
                                           where to_number(substr(TBLCDSLEXCHCMID.cearlypayinboid, 3, 6)) = TBLCDSLDPMAST.ndpid) x
                                        where trim(TBLCDSLEXCHCMID.cexchangeid)=trim(:pexchangeid)
                                        and trim(TBLCDSLEXCHCMID.cexchangeid)=trim(TBLCDSLCMID.cexchangeid (+))
                                        and TBLCDSLEXCHCMID.ccmid = TBLCDSLCMID.ccmid (+)
                                        and TBLCDSLEXCHCMID.cearlypayinboid = clmast.cclientboid(+)
                                        and to_number(substr(TBLCDSLEXCHCMID.cearlypayinboid, 3, 6)) = x.ndpid(+) 
                                        and TBLCDSLEXCHCMID.ccmid = x.ccmid(+)";

                dbCommand = currentDatabase.GetSqlStringCommand(cSelectQuery);
                currentDatabase.AddInParameter(dbCommand, "pexchangeid", DbType.String, vExchangeID);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        /// <summary>
        /// Saves an off-market instruction. The slip data is sent as text in CSCANFILECONTENT under
        /// icinstfilename, together with the loose-slip, stamp-duty and eDIS flags. The procedure's
        /// record details are returned through vBorrowReader and its status string through
        /// GetResult.
        /// </summary>
        public string SaveOffMarket(InstructionsParam vParam, string vIUACT, string vFileName,BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;
      
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_offmarketwpf");
                DALDatabase.SetResult(currentDatabase, dbCommand);


                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "iclooseslip", DbType.String, vParam.iclooseslip);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                // The file directory is always sent as an empty string; only the file name varies
                // between calls.
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icinstfilename", DbType.String, vParam.CSCANFILECONTENT);
                currentDatabase.AddInParameter(dbCommand, "icstampdutypaid", DbType.String, vParam.CSTAMPDUTYPAID);
                currentDatabase.AddInParameter(dbCommand, "icedis", DbType.String, vParam.CEDISSLIP);
                
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

             
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
               
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }



        /// <summary>
        /// Saves an on-market early pay-in instruction with the same inputs as SaveOffMarket except
        /// for the stamp-duty flag, which is not sent.
        /// </summary>
        public string SaveOnMarketEarlyPayIn(InstructionsParam vParam, string vIUACT, string vFileName, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_onmarketwpf");
                DALDatabase.SetResult(currentDatabase, dbCommand);


                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "iclooseslip", DbType.String, vParam.iclooseslip);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icinstfilename", DbType.String, vParam.CSCANFILECONTENT);
                currentDatabase.AddInParameter(dbCommand, "icedis", DbType.String, vParam.CEDISSLIP);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);

                // Runs on the executed command before GetResult reads the status, while its
                // parameters are still attached and before finally disposes it.
                Analyser.AnalyseParameter(dbCommand, false);

                result = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }


        /// <summary>
        /// Saves an interdepository instruction. It sends the same inputs as SaveOffMarket plus
        /// CEPFLAG as icepflag, and returns the record details and status string the same way.
        /// </summary>
        public string SaveInterdepository(InstructionsParam vParam, string vIUACT, string vFileName, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string result = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_interdepowpf");
                DALDatabase.SetResult(currentDatabase, dbCommand);


                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCommand, "iclooseslip", DbType.String, vParam.iclooseslip);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icinstfilename", DbType.String, vParam.CSCANFILECONTENT);
                currentDatabase.AddInParameter(dbCommand, "icstampdutypaid", DbType.String, vParam.CSTAMPDUTYPAID);
                currentDatabase.AddInParameter(dbCommand, "icedis", DbType.String, vParam.CEDISSLIP);
                currentDatabase.AddInParameter(dbCommand, "icepflag", DbType.String, vParam.CEPFLAG);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_recorddetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);


                // The status is read only after ExecuteReader has finished, the same order as in
                // the other save methods.
                result = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return result;
        }



    }

   
}
