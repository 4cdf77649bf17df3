/*
 * Reads and saves inward transaction details through three calls into the
 * dpcdsl.pk_executequerytransactions package. GetInwardTransactionProcessingDetails fetches one
 * entry by firm, serial number, file type and slip number. It hands four cursors to vBorrowReader
 * and copies scalar output parameters onto its out object. GetCBAndJVSeriesDetails returns the JV
 * series, CB series and bank-name lists for a financial year, and
 * SaveInwardTransactionProcessingDetails posts the entry with its bank and voucher details and
 * returns the procedure's result text. Each call builds, runs and disposes its own command and
 * passes exceptions to DALException.SendException.
 */
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace DAL.Transactions
{
    public sealed class InwardTransactionProcessingDAL : DALBase
    {
        public InwardTransactionProcessingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// The out object starts as the input value, so any field the procedure does not return
        /// keeps the caller's value. mResult starts empty, so both out arguments are assigned even
        /// if the call fails before the procedure runs, as C# requires of out parameters.
        /// </summary>
        public void GetInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, out InwardTransactionProcessingSC vOutInwardTransactionProcessingSC, out string mResult, BorrowReader vBorrowReader)
        {
            vOutInwardTransactionProcessingSC = vInwardTransactionProcessingSC;
            mResult = string.Empty;
            System.Data.Common.DbCommand lDBCmd = null;
            try
            {
                lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getinwarddetails");
                DALDatabase.SetResult(currentDatabase, lDBCmd);
                // Each scalar output is declared as a string of size 5000, and all are declared
                // before the inputs. Their values are read only after ExecuteReader has returned.
                currentDatabase.AddOutParameter(lDBCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(lDBCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(lDBCmd, "ocfeescode", DbType.String, 5000);
                currentDatabase.AddOutParameter(lDBCmd, "ocfeesdesc", DbType.String, 5000);
                currentDatabase.AddOutParameter(lDBCmd, "oCDIVIDENDBANKCODE", DbType.String, 5000);
                currentDatabase.AddOutParameter(lDBCmd, "oCDIVIDENDBANKACNO", DbType.String, 5000);
                currentDatabase.AddOutParameter(lDBCmd, "ochequeno", DbType.String, 5000);
                currentDatabase.AddOutParameter(lDBCmd, "ocbacccode", DbType.String, 5000);
                // Binding as Int16 limits the firm number to at most 32767. The serial number goes
                // as Int64 and the file type as Int32.
                currentDatabase.AddInParameter(lDBCmd, "infirmnumber", System.Data.DbType.Int16, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDBCmd, "inserialno", System.Data.DbType.Int64, vInwardTransactionProcessingSC.NSERIALNO);
                currentDatabase.AddInParameter(lDBCmd, "infiletype", System.Data.DbType.Int32, vInwardTransactionProcessingSC.NFILETYPE);
                // A null slip number becomes four spaces. Otherwise the value is trimmed and
                // right-padded to at least four characters: " 12 " becomes "12  ", while "123456"
                // passes through unchanged because PadRight never shortens a string.
                currentDatabase.AddInParameter(lDBCmd, "icslipno", System.Data.DbType.String, vInwardTransactionProcessingSC.CSLIPNO == null ? "    " : vInwardTransactionProcessingSC.CSLIPNO.Trim().PadRight(4));
                // All four cursors belong to the one command, so the fees, transfer-mode, detail
                // and payment lists all come from a single procedure run.
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "cur_out_feesdetails");
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "cur_out_transfermode");
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "cur_out_detailsdata");
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "cur_out_paymentdata");
                DALDatabase.ExecuteReader(currentDatabase, lDBCmd, vBorrowReader, true);
                // The result text is read after the reader call, so mResult reflects the same run
                // as the cursors.
                mResult = DALDatabase.GetResult(currentDatabase, lDBCmd);
                // Convert.ToString turns a null or DBNull output into an empty string, so every
                // field receives text and the Trim on CASHBANKDESC never meets null. Output names
                // and target fields differ: oCDIVIDENDBANKCODE and oCDIVIDENDBANKACNO land in
                // CASHPAYBANKCODE and CASHPAYBANKACCOUNT, ochequeno lands in CASHPAYCHEQUE, and
                // ocbacccode lands in CASHBANKDESC.
                vOutInwardTransactionProcessingSC.CCLIENTBOID = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "occlientboid"));
                vOutInwardTransactionProcessingSC.CCLIENTNAME = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "occlientname"));
                vOutInwardTransactionProcessingSC.CFEESECODE = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "ocfeescode"));
                vOutInwardTransactionProcessingSC.CFEESEDESC = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "ocfeesdesc"));
                vOutInwardTransactionProcessingSC.CASHPAYBANKCODE = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "oCDIVIDENDBANKCODE"));
                vOutInwardTransactionProcessingSC.CASHPAYBANKACCOUNT = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "oCDIVIDENDBANKACNO"));
                vOutInwardTransactionProcessingSC.CASHPAYCHEQUE = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "ochequeno"));
                vOutInwardTransactionProcessingSC.CASHBANKDESC = System.Convert.ToString(currentDatabase.GetParameterValue(lDBCmd, "ocbacccode")).Trim();

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDBCmd != null) lDBCmd.Dispose();
            }
        }
        /// <summary>
        /// Loads three lists, JV series, CB series and bank names, for one firm and financial year,
        /// as cursors read through vBorrowReader. No result parameter is registered, so nothing is
        /// read back after the call.
        /// </summary>
        public void GetCBAndJVSeriesDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand lDBCmd = null;
            try
            {
                lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_inwardotherdata");
                currentDatabase.AddInParameter(lDBCmd, "infirmnumber", System.Data.DbType.Int32, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDBCmd, "icfinancialyear", System.Data.DbType.String, vInwardTransactionProcessingSC.CFinancialyear);
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "cur_out_cbseries");
                DALDatabase.AddCursor(currentDatabase, lDBCmd, "cur_out_bankname");
                DALDatabase.ExecuteReader(currentDatabase, lDBCmd, vBorrowReader, true);

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }

            finally
            {

                if (lDBCmd != null) lDBCmd.Dispose();
            }
        }
        /// <summary>
        /// Posts one inward entry and returns the procedure's result text, which stays string.Empty
        /// unless GetResult runs. vIUAct is sent as iuact and also decides which old voucher
        /// numbers are passed.
        /// </summary>
        public string SaveInwardTransactionProcessingDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, string vIUAct)
        {
            string lResult = string.Empty;
            System.Data.Common.DbCommand lDBCmd = null;
            try
            {

                lDBCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_inward");
                DALDatabase.SetResult(currentDatabase, lDBCmd);
                currentDatabase.AddInParameter(lDBCmd, "infirmnumber", System.Data.DbType.Int32, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDBCmd, "iuact", System.Data.DbType.String, vIUAct);
                // The serial number is bound as a string here, although the detail read sends it
                // as Int64.
                currentDatabase.AddInParameter(lDBCmd, "inserialno", System.Data.DbType.String, vInwardTransactionProcessingSC.NSERIALNO);
                // The received date is formatted as dd/MM/yyyy without a culture argument. The '/'
                // is therefore replaced by the current culture's date separator, unlike the
                // InvariantCulture formatting used in InstructionVerifyDAL.
                currentDatabase.AddInParameter(lDBCmd, "iddateofissue", System.Data.DbType.String, vInwardTransactionProcessingSC.DRECEIVEDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lDBCmd, "innoofinstructions", System.Data.DbType.Int64, vInwardTransactionProcessingSC.NOOFINSTRUCTION);
                currentDatabase.AddInParameter(lDBCmd, "inquantity", System.Data.DbType.Int64, vInwardTransactionProcessingSC.NQUANTITY);
                currentDatabase.AddInParameter(lDBCmd, "ininstmode", System.Data.DbType.Int64, vInwardTransactionProcessingSC.NRECEIVEMODE);
                // COPERATOR fills both icauthorisedby here and icloginoperator further down.
                currentDatabase.AddInParameter(lDBCmd, "icauthorisedby", System.Data.DbType.String, vInwardTransactionProcessingSC.COPERATOR);
                // The payment, tax, voucher and bank values come from InwardBankDetailsSCData,
                // which is dereferenced for each of them. It must therefore be set before this
                // call, or the parameter building fails and goes to the catch block.
                currentDatabase.AddInParameter(lDBCmd, "inopamt", System.Data.DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NOPAMT);
                currentDatabase.AddInParameter(lDBCmd, "inservicetaxi", System.Data.DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXI);
                currentDatabase.AddInParameter(lDBCmd, "inservicetaxii", System.Data.DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXII);
                currentDatabase.AddInParameter(lDBCmd, "inservicetaxiii", System.Data.DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIII);
                currentDatabase.AddInParameter(lDBCmd, "inservicetaxiv", System.Data.DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIV);
                currentDatabase.AddInParameter(lDBCmd, "icjvserise", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CJVSERIES);
                // The JV voucher number is converted to text, and Convert.ToString gives an empty
                // string for null.
                currentDatabase.AddInParameter(lDBCmd, "icjvvoucher", System.Data.DbType.String, Convert.ToString(vInwardTransactionProcessingSC.InwardBankDetailsSCData.NJVVOUCHERNO));
                currentDatabase.AddInParameter(lDBCmd, "iccbserise", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBSERIES);
                currentDatabase.AddInParameter(lDBCmd, "iccbvoucher", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKVOUCHER);
                currentDatabase.AddInParameter(lDBCmd, "iccbcode", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKNAME);
                currentDatabase.AddInParameter(lDBCmd, "icbankcode", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKCODE);
                currentDatabase.AddInParameter(lDBCmd, "icbankaccount", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKACCOUNTNUMBER);
                currentDatabase.AddInParameter(lDBCmd, "icchequeno", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CRECEIPTCHEQUENO);
                currentDatabase.AddInParameter(lDBCmd, "icnarration", System.Data.DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CNARRATION);
                currentDatabase.AddInParameter(lDBCmd, "icfeesmaincode", System.Data.DbType.String, vInwardTransactionProcessingSC.CFEESECODE);
                currentDatabase.AddInParameter(lDBCmd, "infeescode", System.Data.DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NFEESCODE);
                currentDatabase.AddInParameter(lDBCmd, "icloginoperator", System.Data.DbType.String, vInwardTransactionProcessingSC.COPERATOR);
                currentDatabase.AddInParameter(lDBCmd, "ininstructiontype", System.Data.DbType.Int64, vInwardTransactionProcessingSC.NINSTRUCTIONTYPE);
                currentDatabase.AddInParameter(lDBCmd, "infiletype", System.Data.DbType.Int64, vInwardTransactionProcessingSC.NFILETYPE);
                // When vIUAct is "I", both old voucher numbers are sent as "0". For any other
                // action, such as "U", the stored COLDJOURNALVOUCHER and COLDCASHBANKVOUCHER
                // values are sent.
                currentDatabase.AddInParameter(lDBCmd, "icoldjvvouchernumber", System.Data.DbType.String, vIUAct == "I" ? "0" : vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDJOURNALVOUCHER);
                currentDatabase.AddInParameter(lDBCmd, "icoldcbvouchernumber", System.Data.DbType.String, vIUAct == "I" ? "0" : vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDCASHBANKVOUCHER);
                currentDatabase.AddInParameter(lDBCmd, "icfinancialyear", System.Data.DbType.String, vInwardTransactionProcessingSC.CFinancialyear);
                currentDatabase.AddInParameter(lDBCmd, "icclientboid", System.Data.DbType.String, vInwardTransactionProcessingSC.CCLIENTBOID);
                // inentrymethod is fixed at 0 for every save.
                currentDatabase.AddInParameter(lDBCmd, "inentrymethod", System.Data.DbType.Int64, 0);
                Analyser.AnalyseParameter(lDBCmd, false);
                // No cursor is declared on this command, so ExecuteNonQuery runs it and the
                // outcome is read from the parameter registered by SetResult.
                currentDatabase.ExecuteNonQuery(lDBCmd);
                lResult = DALDatabase.GetResult(currentDatabase, lDBCmd);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDBCmd != null) lDBCmd.Dispose();
            }
            return lResult;
        }
    }
}
