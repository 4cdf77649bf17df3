/*
 * Reads and saves one inward instruction record for a firm through the
 * dpcdsl.pk_executequerytransactions package. GetInwardTransactionProcessingDetails returns two
 * kinds of data for a firm, serial number and file type. Client, fee and bank values come back as
 * output parameters, and four cursors of rows come back through the caller's BorrowReader.
 * GetCBAndJVSeriesDetails returns the journal series, cash-bank series and bank name cursors for a
 * financial year. SaveInwardTransactionProcessingDetails sends the whole record, including series
 * and voucher values from InwardBankDetailsSCData, in one call and returns the procedure's result
 * text. Each method builds its own command and disposes it in a finally block, so calls share no
 * command state.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.DB.Class;
using Model.Transactions;
using Model.Authentication;


namespace DAL.Transactions
{
    /// <summary>
    /// All commands run against currentDatabase from DALBase; the constructor only hands the user
    /// object to the base class.
    /// </summary>
    public sealed class InwardTransactionProcessingDAL : DALBase
    {
        public InwardTransactionProcessingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Calls sp_getinwarddetails keyed by firm number, serial number and file type. The output
        /// object starts as the input value; after the procedure runs, the eight string output
        /// parameters are copied into its client, fee, bank and cheque fields, and mResult receives
        /// the text from DALDatabase.GetResult.
        /// </summary>
        public void GetInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, out InwardTransactionProcessingSC vOutInwardTransactionProcessingSC, out string mResult, BorrowReader vBorrowReader)
        {
            vOutInwardTransactionProcessingSC = vInwardTransactionProcessingSC;
            // Both out parameters are assigned before the try, so they hold a value on every path,
            // including a failure handed to DALException.SendException.
            mResult = string.Empty;
            DbCommand dbCmd = null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getinwarddetails");
                // Registers the result parameter that DALDatabase.GetResult reads back after
                // execution.
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddOutParameter(dbCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocfeescode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocfeesdesc", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oCDIVIDENDBANKCODE", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oCDIVIDENDBANKACNO", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ochequeno", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocbacccode", DbType.String, 5000);

                // The firm number is bound as Int16 here, so for this call it must fit in that
                // range (up to 32767).
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int16, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "inserialno", DbType.Int64, vInwardTransactionProcessingSC.NSERIALNO);
                currentDatabase.AddInParameter(dbCmd, "infiletype", DbType.Int32, vInwardTransactionProcessingSC.NFILETYPE);

                // The four cursors reach the caller only as rows in vBorrowReader; the scalar
                // client and bank values come only from the output parameters.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_feesdetails");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_transfermode");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_detailsdata");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_paymentdata");

                // The output parameters only hold values after this call has run the procedure, so
                // they are read after it.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                mResult = DALDatabase.GetResult(currentDatabase, dbCmd);

                // Convert.ToString turns a null or DBNull output into an empty string, so a
                // missing value reaches the object as "" rather than null.
                vOutInwardTransactionProcessingSC.CCLIENTBOID = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "occlientboid"));
                vOutInwardTransactionProcessingSC.CCLIENTNAME = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "occlientname"));
                vOutInwardTransactionProcessingSC.CFEESECODE = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "ocfeescode"));
                vOutInwardTransactionProcessingSC.CFEESEDESC = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "ocfeesdesc"));
                vOutInwardTransactionProcessingSC.CASHPAYBANKCODE = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "oCDIVIDENDBANKCODE"));
                vOutInwardTransactionProcessingSC.CASHPAYBANKACCOUNT = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "oCDIVIDENDBANKACNO"));
                vOutInwardTransactionProcessingSC.CASHPAYCHEQUE = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "ochequeno"));
                // Only the bank description is trimmed; the other outputs keep any padding the
                // procedure returns.
                vOutInwardTransactionProcessingSC.CASHBANKDESC = Convert.ToString(currentDatabase.GetParameterValue(dbCmd, "ocbacccode")).Trim();

            }
            catch (Exception ex)
            {
                // If SendException returns instead of throwing, mResult stays empty when the
                // failure came before GetResult, and the object keeps whatever fields were set
                // before the failure.
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed on every path; the BorrowReader passed in is not
                // disposed here.
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Calls sp_inwardotherdata for a firm and financial year and returns three cursors through
        /// vBorrowReader. No result parameter is registered, so there is no result text to give
        /// back.
        /// </summary>
        public void GetCBAndJVSeriesDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_inwardotherdata");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear", DbType.String, vInwardTransactionProcessingSC.CFinancialyear);
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_cbseries");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_bankname");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends the full inward record to sp_inward and returns the procedure's result text, or an
        /// empty string if the call fails before GetResult runs. Header fields come from the SC
        /// itself. Amounts, tax parts, series, vouchers, bank, cheque and narration come from
        /// InwardBankDetailsSCData, which must not be null. vIUAct is sent as iuact and also
        /// decides the old voucher numbers below.
        /// </summary>
        public string SaveInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, string vIUAct)
        {
            string result = string.Empty;
            DbCommand dbCmd = null;

            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_inward");
                DALDatabase.SetResult(currentDatabase, dbCmd);

                // Here the firm number is bound as Int32, not as the Int16 used by the read.
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "iuact", DbType.String, vIUAct);
                // Unlike the read, which binds it as Int64, the serial number goes as a String, so
                // the procedure receives its text form.
                currentDatabase.AddInParameter(dbCmd, "inserialno", DbType.String, vInwardTransactionProcessingSC.NSERIALNO);
                // The received date is sent as dd/MM/yyyy text rather than as a date value.
                currentDatabase.AddInParameter(dbCmd, "iddateofissue", DbType.String, vInwardTransactionProcessingSC.DRECEIVEDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "innoofinstructions", DbType.Int64, vInwardTransactionProcessingSC.NOOFINSTRUCTION);
                currentDatabase.AddInParameter(dbCmd, "inquantity", DbType.Int64, vInwardTransactionProcessingSC.NQUANTITY);
                currentDatabase.AddInParameter(dbCmd, "ininstmode", DbType.Int64, vInwardTransactionProcessingSC.NRECEIVEMODE);
                // COPERATOR is sent twice, as icauthorisedby here and as icloginoperator further
                // down.
                currentDatabase.AddInParameter(dbCmd, "icauthorisedby", DbType.String, vInwardTransactionProcessingSC.COPERATOR);
                currentDatabase.AddInParameter(dbCmd, "inopamt", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NOPAMT);
                currentDatabase.AddInParameter(dbCmd, "inservicetaxi", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXI);
                currentDatabase.AddInParameter(dbCmd, "inservicetaxii", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXII);
                currentDatabase.AddInParameter(dbCmd, "inservicetaxiii", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIII);
                currentDatabase.AddInParameter(dbCmd, "inservicetaxiv", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIV);
                currentDatabase.AddInParameter(dbCmd, "icjvserise", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CJVSERIES);
                // The journal voucher number is converted to text before binding; a null value
                // would become an empty string.
                currentDatabase.AddInParameter(dbCmd, "icjvvoucher", DbType.String, Convert.ToString(vInwardTransactionProcessingSC.InwardBankDetailsSCData.NJVVOUCHERNO));
                currentDatabase.AddInParameter(dbCmd, "iccbserise", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBSERIES);
                currentDatabase.AddInParameter(dbCmd, "iccbvoucher", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKVOUCHER);
                currentDatabase.AddInParameter(dbCmd, "iccbcode", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKNAME);
                currentDatabase.AddInParameter(dbCmd, "icbankcode", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKCODE);
                currentDatabase.AddInParameter(dbCmd, "icbankaccount", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKACCOUNTNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icchequeno", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CRECEIPTCHEQUENO);
                currentDatabase.AddInParameter(dbCmd, "icnarration", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CNARRATION);
                currentDatabase.AddInParameter(dbCmd, "icfeesmaincode", DbType.String, vInwardTransactionProcessingSC.CFEESECODE);
                currentDatabase.AddInParameter(dbCmd, "infeescode", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NFEESCODE);
                currentDatabase.AddInParameter(dbCmd, "icloginoperator", DbType.String, vInwardTransactionProcessingSC.COPERATOR);
                currentDatabase.AddInParameter(dbCmd, "ininstructiontype", DbType.Int64, vInwardTransactionProcessingSC.NINSTRUCTIONTYPE);
                currentDatabase.AddInParameter(dbCmd, "infiletype", DbType.Int64, vInwardTransactionProcessingSC.NFILETYPE);
                // Only when vIUAct is exactly "I" are both old voucher numbers sent as "0". Any
                // other value, including a lower-case "i", sends the stored old journal and
                // cash-bank voucher numbers.
                currentDatabase.AddInParameter(dbCmd, "icoldjvvouchernumber", DbType.String, vIUAct == "I" ? "0" : vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDJOURNALVOUCHER);
                currentDatabase.AddInParameter(dbCmd, "icoldcbvouchernumber", DbType.String, vIUAct == "I" ? "0" : vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDCASHBANKVOUCHER);
                currentDatabase.AddInParameter(dbCmd, "icfinancialyear", DbType.String, vInwardTransactionProcessingSC.CFinancialyear);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vInwardTransactionProcessingSC.CCLIENTBOID);
                // The entry method is always 0 from this method.
                currentDatabase.AddInParameter(dbCmd, "inentrymethod", DbType.Int64, 0);
                Analyser.AnalyseParameter(dbCmd, false);
                currentDatabase.ExecuteNonQuery(dbCmd);
                result = DALDatabase.GetResult(currentDatabase, dbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            return result;
        }
    }
}
