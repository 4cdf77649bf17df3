/*
 * Reads and saves bank reconciliation data for the manual reconciliation path. Its
 * GetListForBankReco makes the same Transaction call as the automatic path, passing only the firm
 * number. GetDataForManualBankReco adds the month, clearance date, account code and financial
 * year. Each read returns its DataSet only when the trimmed output string is OK, and returns null
 * otherwise. SaveManualReco checks the CDSLOTHERSBANKMANUALRECO role for the logged-in user, runs
 * dpcdsl.SP_BANKMANUALRECO with one file name and a directory, and returns the result string
 * reported through the command.
 */
using System;
using System.Data;
using System.Data.Common;

using TelraVio;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace DAL.Transactions
{
    public sealed class BankRecoManualDAL : DALBase
    {
        public BankRecoManualDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }


        /// <summary>
        /// This method returns the list for bank reconciliation
        /// </summary>
        /// <param name="vBankRecoManualParamSC"></param>   	
        /// <returns></returns>
        public DataSet GetListForBankReco(BankRecoManualParamSC vBankRecoManualParamSC)
        {
            string strOutput = "";
            try
            {
                // The connection is set on the new Transaction before its query is called, because
                // the Transaction has no other source for it here.
                Transaction vTransaction = new Transaction();
                vTransaction.OraConnection = currentDatabase;

                DataSet vDataSet = vTransaction.GetListForBankReco(vBankRecoManualParamSC.NFIRMNUMBER, ref strOutput, false);

                // Any status other than OK after trimming, including empty, yields null, just as a
                // caught exception does.
                if (strOutput.Trim() != "OK")
                {
                    return null;
                }
                return vDataSet;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        public DataSet GetDataForManualBankReco(BankRecoManualParamSC vBankRecoManualParamSC)
        {
            string strOutput = "";
            try
            {
                Transaction vTransaction = new Transaction();
                vTransaction.OraConnection = currentDatabase;

                // The clearance date is sent as text in day/month/year form, so 5 March 2024
                // becomes "05/03/2024" rather than a DateTime value.
                DataSet vDataSet = vTransaction.GetDataForManualBankReco(
                                vBankRecoManualParamSC.NFIRMNUMBER, 
                                vBankRecoManualParamSC.CMONTH,
                                vBankRecoManualParamSC.DClearanceDate.ToString("dd/MM/yyyy"),
                                vBankRecoManualParamSC.CACCTCODE,
                                vBankRecoManualParamSC.CFINANCIALYEAR, 
                                ref strOutput, false);

                if (strOutput.Trim() != "OK")
                {
                    return null;
                }
                return vDataSet;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        public string SaveManualReco(int vInFirmNumber, string vIUAct, string vFileName,
                                     string vFileDirectory)
        {
            string strOutput = string.Empty;
            DbCommand vDbCommand = null;
            try
            {
                ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;

                // The permission check comes first, and a result other than OK goes to
                // DALException.SendMessage.
                string strvalidate = vValidateConnection.checkRoles("CDSLOTHERSBANKMANUALRECO", CurrUserObj.LoginName, 0);
                if (strvalidate != "OK")
                    DALException.SendMessage(strvalidate);


                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_BANKMANUALRECO");
                // SetResult is applied to the command before the inputs are added, and GetResult
                // reads from the same command after execution.
                DALDatabase.SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "vInFirmNumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "vIUAct", DbType.String, vIUAct);
                currentDatabase.AddInParameter(vDbCommand, "vFileName", DbType.String, vFileName);
                currentDatabase.AddInParameter(vDbCommand, "vFileDirectory", DbType.String, vFileDirectory);
                
                currentDatabase.ExecuteNonQuery(vDbCommand);
                // The returned string is whatever GetResult reads. When an exception is caught, it
                // stays empty.
                strOutput = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // The null check covers failures before GetStoredProcCommand returned, when there
                // is no command to dispose.
                if (vDbCommand != null)
                {
                    vDbCommand.Dispose();
                }
            }
            return strOutput;
        }
    } // end of class

} // end of namespace
