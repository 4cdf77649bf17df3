/*
 * Reads and saves one client's inward (account-opening) entry through two stored procedures in
 * dpcdsl.pk_executequerytransactions. The read binds the firm number, DP internal reference number
 * and financial year. It lets the caller's BorrowReader consume five ref cursors, then copies
 * eight scalar out values into the returned object. The save flattens the client fields and the
 * nested InwardBankDetailsSCData fields into one call whose values partly depend on the action
 * code, with "I" treated as a new entry.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Transactions;
using DAL.Utility;


namespace DAL.Transactions
{
    public sealed class ClientAccountOpeningInwardDAL : DALBase
    {
        /// <summary>
        /// Constructor of ClientAccountOpeningInwardDAL which takes currently logged userdata and set the app database instance as current database.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public ClientAccountOpeningInwardDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Single values come back through the out object; the five cursors reach the caller only
        /// through vBorrowReader.
        /// </summary>
        public void GetInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, out InwardTransactionProcessingSC vOutInwardTransactionProcessingSC, out string mResult, DALBase.BorrowReader vBorrowReader)
        {
            // The out object starts as the input, so every field not overwritten below keeps the
            // value the caller passed in.
            vOutInwardTransactionProcessingSC = vInwardTransactionProcessingSC;
            mResult = string.Empty;
            DbCommand vSqlCommand = null;

            try
            {
                vSqlCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getclientinwarddetails");
                // SetResult is applied before any other parameter, and GetResult reads the
                // procedure's message after execution; that message becomes mResult.
                DALDatabase.SetResult(currentDatabase, vSqlCommand);
                // These out parameter names are read back by the same names in GetParameterValue
                // below, so a rename here must be made there too.
                currentDatabase.AddOutParameter(vSqlCommand, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(vSqlCommand, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(vSqlCommand, "ocfeescode", DbType.String, 5000);
                currentDatabase.AddOutParameter(vSqlCommand, "ocfeesdesc", DbType.String, 5000);
                currentDatabase.AddOutParameter(vSqlCommand, "oCDIVIDENDBANKCODE", DbType.String, 5000);
                currentDatabase.AddOutParameter(vSqlCommand, "oCDIVIDENDBANKACNO", DbType.String, 5000);
                currentDatabase.AddOutParameter(vSqlCommand, "ochequeno", DbType.String, 5000);
                currentDatabase.AddOutParameter(vSqlCommand, "ocbacccode", DbType.String, 5000);
                currentDatabase.AddInParameter(vSqlCommand, "infirmnumber", DbType.Int16, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vSqlCommand, "icdpinternalreferenceno", DbType.String, vInwardTransactionProcessingSC.CDPINTERNALREFERENCENO);
                currentDatabase.AddInParameter(vSqlCommand, "icfinancialyear", DbType.String, vInwardTransactionProcessingSC.CFinancialyear);               
                // Cursors are attached by name through DALDatabase.AddCursor; vBorrowReader must
                // be written to read these five.
                DALDatabase.AddCursor(currentDatabase, vSqlCommand, "cur_out_feesdetails");
                DALDatabase.AddCursor(currentDatabase, vSqlCommand, "cur_out_title");
                DALDatabase.AddCursor(currentDatabase, vSqlCommand, "cur_out_telindicater");
                DALDatabase.AddCursor(currentDatabase, vSqlCommand, "cur_out_detailsdata");               
                DALDatabase.AddCursor(currentDatabase, vSqlCommand, "cur_out_paymentdata");                
                // Out parameters are read only after this call returns; ADO.NET output values are
                // not guaranteed until the data reader is closed.
                DALDatabase.ExecuteReader(currentDatabase, vSqlCommand, vBorrowReader, true);
                mResult = DALDatabase.GetResult(currentDatabase, vSqlCommand);
                // Convert.ToString turns both null and DBNull into an empty string, so a missing
                // out value gives an empty field rather than null.
                vOutInwardTransactionProcessingSC.CCLIENTBOID = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "occlientboid"));
                vOutInwardTransactionProcessingSC.CCLIENTNAME = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "occlientname"));
                vOutInwardTransactionProcessingSC.CFEESECODE = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "ocfeescode"));
                vOutInwardTransactionProcessingSC.CFEESEDESC = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "ocfeesdesc"));
                // The dividend bank code and account number are stored in the CASHPAY fields, so
                // those fields carry dividend bank values.
                vOutInwardTransactionProcessingSC.CASHPAYBANKCODE = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "oCDIVIDENDBANKCODE"));
                vOutInwardTransactionProcessingSC.CASHPAYBANKACCOUNT = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "oCDIVIDENDBANKACNO"));
                vOutInwardTransactionProcessingSC.CASHPAYCHEQUE = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "ochequeno"));
                // Only the bank description is trimmed; Trim runs on the converted string, which
                // is never null, so an absent value gives an empty description.
                vOutInwardTransactionProcessingSC.CASHBANKDESC = Convert.ToString(currentDatabase.GetParameterValue(vSqlCommand, "ocbacccode")).Trim();
            }
            catch (Exception ex)
            {
                // A failure while building, running or reading the command goes to
                // DALException.SendException; fields already copied keep their new values.
                DALException.SendException(ex);
            }
            finally
            {
                // The null check covers a failure before the command was assigned.
                if (vSqlCommand != null) vSqlCommand.Dispose();
            }
        }

        /// <summary>
        /// Sends one inward entry to sp_inwardclient and returns its result text; vIUAct is passed
        /// as iuact and also picks three parameter values below.
        /// </summary>
        public string SaveInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC, string vIUAct)
        {
            string VMsg = string.Empty;
            DbCommand vSqlCommand = null;
            try
            {
                vSqlCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_inwardclient");              
                DALDatabase.SetResult(currentDatabase, vSqlCommand);
                currentDatabase.AddInParameter(vSqlCommand, "infirmnumber", DbType.Int32, vInwardTransactionProcessingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vSqlCommand, "iuact", DbType.String, vIUAct);
                // For "I" both old voucher numbers are sent as "0" and the old-voucher fields are
                // not read; for any other action, such as "U", COLDJOURNALVOUCHER and
                // COLDCASHBANKVOUCHER are sent.
                currentDatabase.AddInParameter(vSqlCommand, "icoldjvvouchernumber", DbType.String, vIUAct == "I" ? "0" : vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDJOURNALVOUCHER);
                currentDatabase.AddInParameter(vSqlCommand, "icoldcbvouchernumber", DbType.String, vIUAct == "I" ? "0" : vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDCASHBANKVOUCHER);
                currentDatabase.AddInParameter(vSqlCommand, "icmaker", DbType.String, vInwardTransactionProcessingSC.CMAKER);
                currentDatabase.AddInParameter(vSqlCommand, "icfinancialyear", DbType.String, vInwardTransactionProcessingSC.CFinancialyear);
                // The receipt date goes as day/month/year text, e.g. the fifth of March as 05/03
                // then the four-digit year; '/' in a .NET format string is the current culture's
                // date separator.
                currentDatabase.AddInParameter(vSqlCommand, "idreceiptdate", DbType.String, vInwardTransactionProcessingSC.DRECEIPTDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vSqlCommand, "icdpinternalreferenceno", DbType.String, vInwardTransactionProcessingSC.CDPINTERNALREFERENCENO);
                currentDatabase.AddInParameter(vSqlCommand, "ictitle", DbType.String, vInwardTransactionProcessingSC.CTITLE);
                currentDatabase.AddInParameter(vSqlCommand, "icclientfirstname", DbType.String, vInwardTransactionProcessingSC.CCLIENTFIRSTNAME);
                currentDatabase.AddInParameter(vSqlCommand, "icclientmiddlename", DbType.String, vInwardTransactionProcessingSC.CCLIENTMIDDLENAME);
                currentDatabase.AddInParameter(vSqlCommand, "icclientlastname", DbType.String, vInwardTransactionProcessingSC.CCLIENTLASTNAME);
                currentDatabase.AddInParameter(vSqlCommand, "icaddressline1", DbType.String, vInwardTransactionProcessingSC.CADDRESSLINE1);
                currentDatabase.AddInParameter(vSqlCommand, "icaddressline2", DbType.String, vInwardTransactionProcessingSC.CADDRESSLINE2);
                currentDatabase.AddInParameter(vSqlCommand, "icaddressline3", DbType.String, vInwardTransactionProcessingSC.CADDRESSLINE3);
                currentDatabase.AddInParameter(vSqlCommand, "iccity", DbType.String, vInwardTransactionProcessingSC.CCITY);
                currentDatabase.AddInParameter(vSqlCommand, "icstate", DbType.String, vInwardTransactionProcessingSC.CSTATE);
                currentDatabase.AddInParameter(vSqlCommand, "iccountry", DbType.String, vInwardTransactionProcessingSC.CCOUNTRY);
                currentDatabase.AddInParameter(vSqlCommand, "icpincode", DbType.String, vInwardTransactionProcessingSC.CPINCODE);
                currentDatabase.AddInParameter(vSqlCommand, "ictelindicator", DbType.String, vInwardTransactionProcessingSC.CTELINDICATOR);
                currentDatabase.AddInParameter(vSqlCommand, "ictelephoneno", DbType.String, vInwardTransactionProcessingSC.CTELEPHONENO);
                currentDatabase.AddInParameter(vSqlCommand, "icfaxno", DbType.String, vInwardTransactionProcessingSC.CFAXNO);
                currentDatabase.AddInParameter(vSqlCommand, "icemailaddress", DbType.String, vInwardTransactionProcessingSC.CEMAILADDRESS);
                currentDatabase.AddInParameter(vSqlCommand, "inopamt", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NOPAMT);
                currentDatabase.AddInParameter(vSqlCommand, "inservicetaxi", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXI);
                currentDatabase.AddInParameter(vSqlCommand, "inservicetaxii", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXII);
                currentDatabase.AddInParameter(vSqlCommand, "inservicetaxiii", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIII);
                currentDatabase.AddInParameter(vSqlCommand, "inservicetaxiv", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIV);
                currentDatabase.AddInParameter(vSqlCommand, "icjvserise", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CJVSERIES);
                // The JV voucher number is sent as text; Convert.ToString gives an empty string
                // for a null value.
                currentDatabase.AddInParameter(vSqlCommand, "icjvvoucher", DbType.String, Convert.ToString(vInwardTransactionProcessingSC.InwardBankDetailsSCData.NJVVOUCHERNO));
                currentDatabase.AddInParameter(vSqlCommand, "iccbserise", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBSERIES);
                currentDatabase.AddInParameter(vSqlCommand, "iccbvoucher", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKVOUCHER);
                currentDatabase.AddInParameter(vSqlCommand, "iccbcode", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKNAME);
                currentDatabase.AddInParameter(vSqlCommand, "icbankcode", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKCODE);
                currentDatabase.AddInParameter(vSqlCommand, "icbankaccount", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKACCOUNTNUMBER);
                currentDatabase.AddInParameter(vSqlCommand, "icchequeno", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CRECEIPTCHEQUENO);
                currentDatabase.AddInParameter(vSqlCommand, "icnarration", DbType.String, vInwardTransactionProcessingSC.InwardBankDetailsSCData.CNARRATION);
                // icchecker is filled from CMAKER, the same value as icmaker, so the saving user
                // is sent as both maker and checker.
                currentDatabase.AddInParameter(vSqlCommand, "icchecker", DbType.String, vInwardTransactionProcessingSC.CMAKER);
                currentDatabase.AddInParameter(vSqlCommand, "icfeesmaincode", DbType.String, vInwardTransactionProcessingSC.CFEESECODE);
                // icfeesmaincode comes from the top-level CFEESECODE, which GetInwardClientDetails
                // fills from ocfeescode, while infeescode comes from the bank details object.
                currentDatabase.AddInParameter(vSqlCommand, "infeescode", DbType.Int64, vInwardTransactionProcessingSC.InwardBankDetailsSCData.NFEESCODE);
                // This method always sends a serial number of 0.
                currentDatabase.AddInParameter(vSqlCommand, "inserialno", DbType.Int64, 0);
                // For "I" the BO id parameter carries CDPINTERNALREFERENCENO, the key the read
                // method uses; otherwise it carries CCLIENTBOID, which the read fills from
                // occlientboid.
                currentDatabase.AddInParameter(vSqlCommand, "icclientboid", DbType.String, vIUAct == "I" ? vInwardTransactionProcessingSC.CDPINTERNALREFERENCENO : vInwardTransactionProcessingSC.CCLIENTBOID);
                Analyser.AnalyseParameter(vSqlCommand, false);
                currentDatabase.ExecuteNonQuery(vSqlCommand);
                VMsg = DALDatabase.GetResult(currentDatabase, vSqlCommand);                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vSqlCommand != null) vSqlCommand.Dispose();
            }
            // VMsg stays empty if the call failed and SendException returned.
            return VMsg;
        }
    }
}
