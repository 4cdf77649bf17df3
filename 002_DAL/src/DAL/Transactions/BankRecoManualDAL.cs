/*
 * Handles manual bank reconciliation: it lists bank accounts, loads entries for one month,
 * clearance date and account, and saves a manual result from an uploaded file. Reads go through a
 * Transaction bound to the inherited currentDatabase. They yield a DataSet only when the
 * by-reference message trims to COMConstants.SP_RES_OK, and null otherwise. SaveManualReco checks
 * the OTHERSBANKMANUALRECO role, runs dpcdsl.SP_BANKMANUALRECO, and returns the result string from
 * DALDatabase.GetResult.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Transactions;
using Model.Authentication;
using Model.Masters;
using Model;
using RWi = Model.Wrappers.InstaDebit;
using Model.Wrappers;
using TelraVio;
using Model.Reports;

namespace DAL.Transactions
{
    public sealed class BankRecoManualDAL : DALBase
    {
        public BankRecoManualDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataSet GetListForBankReco(BankRecoManualParamSC vBankRecoManualParamSC)
        {
            string vMsg = "";
            try
            {
                Transaction vTransaction = new Transaction() { OraConnection = currentDatabase };
                // Uses the same Transaction call as the automatic list, and only NFIRMNUMBER is
                // read from the parameter object.
                DataSet vDataSet = vTransaction.GetListForBankReco(vBankRecoManualParamSC.NFIRMNUMBER, ref vMsg);
                if (vMsg.Trim() != COMConstants.SP_RES_OK) { return null; }
                return vDataSet;
            }
            catch (Exception ex)
            { DALException.SendException(ex); return null; }
        }

        public DataSet GetDataForManualBankReco(BankRecoManualParamSC vBankRecoManualParamSC)
        {
            string vMsg = "";
            try
            {
                Transaction vTransaction = new Transaction() { OraConnection = currentDatabase };
                // The clearance date is sent as text in dd/MM/yyyy order (two-digit day and month,
                // then four-digit year) rather than as a date value, while the other filters pass
                // through unchanged.
                DataSet vDataSet = vTransaction.GetDataForManualBankReco(vBankRecoManualParamSC.NFIRMNUMBER, vBankRecoManualParamSC.CMONTH, vBankRecoManualParamSC.DClearanceDate.ToString("dd/MM/yyyy"), vBankRecoManualParamSC.CACCTCODE, vBankRecoManualParamSC.CFINANCIALYEAR, ref vMsg);
                if (vMsg.Trim() != COMConstants.SP_RES_OK) { return null; }
                return vDataSet;
            }
            catch (Exception ex)
            { DALException.SendException(ex); return null; }
        }

        public string SaveManualReco(int vInFirmNumber, string vIUAct, string vFileName, string vFileDirectory)
        {
            string vRetVal = string.Empty;
            DbCommand cmd = null;
            try
            {
                ValidateConnection vValidateConnection = new ValidateConnection() { OraConnection = currentDatabase};// for checking roles
                // This checks a different role name from the automatic save, so each save needs
                // its own permission.
                string vMessage = vValidateConnection.checkRoles("OTHERSBANKMANUALRECO",CurrUserObj.LoginName);
                if (vMessage != "OK") DALException.SendMessage(vMessage);
                
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_BANKMANUALRECO");
                DALDatabase.SetResult(currentDatabase, cmd);

                // Unlike the automatic save, no year or second file name is sent. The procedure
                // receives only firm, vIUAct, file name and directory.
                currentDatabase.AddInParameter(cmd, "vInFirmNumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(cmd, "vIUAct", DbType.String, vIUAct);
                currentDatabase.AddInParameter(cmd, "vFileName", DbType.String, vFileName);
                currentDatabase.AddInParameter(cmd, "vFileDirectory", DbType.String, vFileDirectory);

                currentDatabase.ExecuteNonQuery(cmd);
                // GetResult is read only after ExecuteNonQuery, from the command that SetResult
                // prepared.
                vRetVal = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            // Empty when an exception was caught, otherwise the value GetResult read after
            // execution.
            return vRetVal;
        }
    }
}
