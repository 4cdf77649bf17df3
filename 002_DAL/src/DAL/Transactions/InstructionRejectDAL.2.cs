/*
 * Serves internal rejection of instructions through several procedures on currentDatabase.
 * GetInstructionRejectHelpDetails lists instructions for a chosen instruction type.
 * GetInstructionRejectDetails and GetEditInstructionRejectDetails load a slip's BO data into the
 * caller's InstructionRejectSC and its rows into a BorrowReader.
 * GetInstructionRejectDetailsForUpdate loads lookup lists and instruction details.
 * SaveInstructionReject sends a rejection and returns the procedure's text. InstructionRejectSC
 * carries inputs in and, for the ref methods, output parameter values back. SaveInstructionReject
 * reads CCLIENTBOID and NTRANSACTION, which GetInstructionRejectDetails fills, so those fields
 * must be set before saving.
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
    public sealed class InstructionRejectDAL : DALBase
    {
        public InstructionRejectDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Sets ICOPTION on the caller's own object from CINSTTYPE, then lists matching rows
        /// through the cur_out_clmastrevoke cursor into vBorrowReader.
        /// </summary>
        public void GetInstructionRejectHelpDetails(InstructionRejectHelpSC vInstructionRejectHelpSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                // A null type selects "ALLINSTREJECT". The string comparisons below are exact and
                // case-sensitive, so a value such as "on market" matches none of them. In that
                // case ICOPTION keeps whatever the caller had set, and that value is sent
                // unchanged.
                if (vInstructionRejectHelpSC.CINSTTYPE == null)
                {
                    vInstructionRejectHelpSC.ICOPTION = "ALLINSTREJECT";
                }
                else
                {
                    if (vInstructionRejectHelpSC.CINSTTYPE == "On Market")
                    {
                        vInstructionRejectHelpSC.ICOPTION = "ONINSTREJECT";
                    }
                    if (vInstructionRejectHelpSC.CINSTTYPE == "Off Market")
                    {
                        vInstructionRejectHelpSC.ICOPTION = "OFFINSTREJECT";
                    }
                    if (vInstructionRejectHelpSC.CINSTTYPE == "InterDeposit")
                    {
                        vInstructionRejectHelpSC.ICOPTION = "INTERDEPOINSTREJECT";
                    }
                    if (vInstructionRejectHelpSC.CINSTTYPE == "EarlyPayIn")
                    {
                        vInstructionRejectHelpSC.ICOPTION = "ERPAYINSTREJECT";
                    }
                }
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_INTERNALREJECTION.sp_GetInternalRejectHelp");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInstructionRejectHelpSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vInstructionRejectHelpSC.ICOPTION);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_clmastrevoke");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Looks up a slip by firm, numeric and text slip number, option, file type and holding
        /// date. Holding rows go to vBorrowReader, and ten of the output values are copied into
        /// vInstructionRejectSC. The method returns the procedure's result text, or string.Empty if
        /// SendException returns.
        /// </summary>
        public string GetInstructionRejectDetails(ref InstructionRejectSC vInstructionRejectSC, string vICUACT, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string value = string.Empty;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_BODETAILS.SP_GETRECS");

                DALDatabase.SetResult(currentDatabase, cmd);

                // Every output is declared as a string of up to 5000 characters. The numeric and
                // date outputs are converted only when they are read back after execution.
                currentDatabase.AddOutParameter(cmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "ocmobilenumber", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "ocfeescode", DbType.String, 5000);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Double, vInstructionRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, "O");
                currentDatabase.AddInParameter(cmd, "inslipno", DbType.Int64, vInstructionRejectSC.NSLIPNO);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vInstructionRejectSC.COPTION);
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Double, vInstructionRejectSC.NFILETYPE);
                
                // DEXECDATE is sent as text in day/month/four-digit-year order. The '/' in the
                // pattern is replaced by the current culture's date separator.
                currentDatabase.AddInParameter(cmd, "idholdingdate", DbType.String, vInstructionRejectSC.DEXECDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "icheckinstwise", DbType.String, vInstructionRejectSC.CCHECKINSTWISE);
                currentDatabase.AddInParameter(cmd, "iconmktepayin", DbType.String, vInstructionRejectSC.CONMKTEPAYIN);
                currentDatabase.AddInParameter(cmd, "icurrentyear", DbType.String, vInstructionRejectSC.CCURRENTYEAR);
                currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);
                
                // Holding rows for the slip come back through the "cholding" cursor into
                // vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, cmd, "cholding");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);

                // Output values are read only after ExecuteReader has run the procedure.
                value = DALDatabase.GetResult(currentDatabase, cmd);
                vInstructionRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, cmd, "occlientboid");
                vInstructionRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, cmd, "occlientname");
                vInstructionRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, cmd, "ocbranchcode");
                // The last transaction number is stored in NTRANSACTION. SaveInstructionReject
                // later sends that field unless the action code is "I".
                vInstructionRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, cmd, "onlasttran");
                vInstructionRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, cmd, "oddissuedon");
                vInstructionRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, cmd, "oledgerbalance");
                vInstructionRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, cmd, "olastbilldate");
                vInstructionRejectSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, cmd, "olasttrandate");
                vInstructionRejectSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, cmd, "oldclientcode");
                vInstructionRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, cmd, "octrffrompool");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Loads the data needed to update an instruction: instruction mode, exchange, market type,
        /// transfer reason, pay mode and relationship lists, plus instruction and BO holding
        /// details. All of it goes through eight cursors into vBorrowReader, and nothing is written
        /// back into vInstructionRejectSC.
        /// </summary>
        public void GetInstructionRejectDetailsForUpdate(InstructionRejectSC vInstructionRejectSC, string vICUACT, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_EXECUTEQUERYTRANSACTIONS.sp_GetInstructionDetails");

                DALDatabase.SetResult(currentDatabase, cmd);

                // Besides the firm, slip and file type, the action code, transfer option, current
                // year, verify option and text slip number all choose which instruction and rows
                // are returned.
                currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int32, vInstructionRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "Icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(cmd, "inslipnumber", DbType.Int64, vInstructionRejectSC.NSLIPNO);
                currentDatabase.AddInParameter(cmd, "Infiletype", DbType.Int32, vInstructionRejectSC.NFILETYPE);
                currentDatabase.AddInParameter(cmd, "ictransferoption", DbType.String, vInstructionRejectSC.CTRANSFEROPTION);
                currentDatabase.AddInParameter(cmd, "iccurrentyear", DbType.String, vInstructionRejectSC.CCURRENTYEAR);
                currentDatabase.AddInParameter(cmd, "icverifyoption", DbType.String, vInstructionRejectSC.CVERIFYOPTION);
                currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);

                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_instmode");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_exchange");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_markettype");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_transferreason");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instpaymode");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_relationship");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_instdetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_boholdingdetails");
               
              
                // The caller reads all eight result sets from vBorrowReader; the method returns
                // nothing.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Loads an existing rejection for editing. NSLIPNO is sent as the serial number, and four
        /// cursors (rejected instructions, rejected ISINs, BO holding, revoked instructions) go to
        /// vBorrowReader. After execution, ten output values are copied into vInstructionRejectSC
        /// and the result text is returned, or null if SendException returns.
        /// </summary>
        public string GetEditInstructionRejectDetails(string vICUACT, ref InstructionRejectSC vInstructionRejectSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string value = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_INTERNALREJECTION.sp_getinstreject");

                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddOutParameter(cmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "octrffrompool", DbType.String, 5000);

                // Unlike GetInstructionRejectDetails, the caller's vICUACT is forwarded here as
                // the action code.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInstructionRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vInstructionRejectSC.NSLIPNO);
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vInstructionRejectSC.NFILETYPE);
                currentDatabase.AddInParameter(cmd, "icurrentyear", DbType.String, vInstructionRejectSC.CCURRENTYEAR);
                currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);


                
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instreject");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instrevoked");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);

                // The result and the output parameters are read only after ExecuteReader has run
                // the procedure.
                value = DALDatabase.GetResult(currentDatabase, cmd);
                vInstructionRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, cmd, "occlientboid");
                vInstructionRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, cmd, "occlientname");
                vInstructionRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, cmd, "ocbranchcode");
                // The last transaction number goes into NLASTTRANSACTION, not NTRANSACTION, so
                // loading through this method does not change the transaction value that
                // SaveInstructionReject sends.
                vInstructionRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, cmd, "onlasttran");
                vInstructionRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, cmd, "oddissuedon");
                vInstructionRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, cmd, "oledgerbalance");
                vInstructionRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, cmd, "olastbilldate");
                vInstructionRejectSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, cmd, "olasttrandate");
                vInstructionRejectSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, cmd, "oldclientcode");
                vInstructionRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, cmd, "octrffrompool");
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Sends one rejection built from vInstructionRejectSC, the action code and a file name. It
        /// returns the procedure's result text, or null if SendException returns instead of
        /// throwing.
        /// </summary>
        public string SaveInstructionReject(string vICUACT, InstructionRejectSC vInstructionRejectSC, string vFileName)
        {
            DbCommand cmd = null;
            string value = null;
            
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("DPCDSL.PK_INTERNALREJECTION.sp_instructionreject");

                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInstructionRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vInstructionRejectSC.NSLIPNO);
                // The execution date uses the same day/month/four-digit-year text format as
                // GetInstructionRejectDetails.
                currentDatabase.AddInParameter(cmd, "icexecutiondate", DbType.String, vInstructionRejectSC.DEXECDATE.ToString("dd/MM/yyyy"));
                // The ISIN code and quantity are always a single space and 0; no per-ISIN values
                // from vInstructionRejectSC are sent.
                currentDatabase.AddInParameter(cmd, "icisincode", DbType.String, " ");
                currentDatabase.AddInParameter(cmd, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(cmd, "inrejectioncode", DbType.Int32, vInstructionRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(cmd, "icremarks", DbType.String, vInstructionRejectSC.CREMARKS);
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vInstructionRejectSC.NFILETYPE);
                // An action code of "I" sends 0 as the transaction. Any other code, for example
                // "M", sends NTRANSACTION, which GetInstructionRejectDetails fills.
                currentDatabase.AddInParameter(cmd, "intransaction", DbType.Int64, vICUACT == "I" ? 0 : vInstructionRejectSC.NTRANSACTION);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vInstructionRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(cmd, "icrejectedusing", DbType.String, "I");
                // The "rejected using" argument is always sent as "I". The subtransaction is 0
                // when CREJECTEDUSING is "I" and NSUBTRANSACTION otherwise.
                currentDatabase.AddInParameter(cmd, "insubtransaction", DbType.Int32, (vInstructionRejectSC.CREJECTEDUSING == "I" ? 0 : vInstructionRejectSC.NSUBTRANSACTION));
                currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);
                currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vFileName);
                currentDatabase.ExecuteNonQuery(cmd);

                // The result text is read after ExecuteNonQuery, using the result that SetResult
                // prepared on the command.
                value = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return value;
        }
    }
}
