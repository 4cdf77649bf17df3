/*
 * Reads bank reconciliation data and runs automatic reconciliation for a firm over the
 * currentDatabase connection inherited from DALBase. Both read methods pass the request to a
 * Transaction object bound to that connection, along with a message string by reference. They
 * return the DataSet only when that message trims to COMConstants.SP_RES_OK, and null otherwise.
 * SaveBankAutoReco checks the OTHERSBANKAUTORECO role, calls dpcdsl.sp_bankautoreco with the
 * uploaded file details, and returns the string that DALDatabase.GetResult reads from the command.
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
    public sealed class BankRecoDAL : DALBase
    {
        public BankRecoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns null both when the status message is not OK and when an exception is caught, so
        /// the result alone does not tell these cases apart.
        /// </summary>
        public DataSet GetListForBankReco(BankRecoParamSC vBankRecoParamSC)
        {
            string vMsg = "";
            try
            {
                Transaction vTransaction = new Transaction() { OraConnection = currentDatabase };
                DataSet vDataSet = vTransaction.GetListForBankReco(vBankRecoParamSC.NFIRMNUMBER, ref vMsg);
                if (vMsg.Trim() != COMConstants.SP_RES_OK) { return null; }
                return vDataSet;
            }
            catch (Exception ex)
            { DALException.SendException(ex); return null; }
        }

        public DataSet GetDataForAutoBankReco(BankRecoParamSC vBankRecoParamSC)
        {
            string vMsg = "";
            try
            {
                Transaction vTransaction = new Transaction() { OraConnection = currentDatabase };
                // The filters go to Transaction by position in this order: firm, start date, end
                // date, from code, financial year, reco status.
                DataSet vDataSet = vTransaction.GetDataForAutoBankReco(vBankRecoParamSC.NFIRMNUMBER, vBankRecoParamSC.DSTARTDATE, vBankRecoParamSC.DENDDATE,vBankRecoParamSC.CFROMCODE,vBankRecoParamSC.CFINANCIALYEAR,vBankRecoParamSC.RECOSTATUS, ref vMsg);
                if (vMsg.Trim() != COMConstants.SP_RES_OK) { return null; }
                return vDataSet;
            }
            catch (Exception ex)
            { DALException.SendException(ex); return null; }
        }

        public string SaveBankAutoReco(int vInFirmNumber, string vIUCACT, string vICFileName1, string vICFileName2,string vICFileDirectory,string vICurrentYear)
        {
            string vRetVal = string.Empty;
            DbCommand cmd = null;
            try
            {
                ValidateConnection vValidateConnection = new ValidateConnection() { OraConnection = currentDatabase };// for checking roles
                // The role check runs before any command is built, and any answer other than
                // exactly "OK" is passed to DALException.SendMessage.
                string vMessage = vValidateConnection.checkRoles("OTHERSBANKAUTORECO", CurrUserObj.LoginName);
                if (vMessage != "OK") DALException.SendMessage(vMessage);

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bankautoreco");
                // SetResult is applied before execution and GetResult after it, so both must wrap
                // ExecuteNonQuery on this same command.
                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddInParameter(cmd, "vInFirmNumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(cmd, "vIUCACT", DbType.String, vIUCACT);
                currentDatabase.AddInParameter(cmd, "vICFileName1", DbType.String, vICFileName1);
                currentDatabase.AddInParameter(cmd, "vICFileName2", DbType.String, vICFileName2);
                currentDatabase.AddInParameter(cmd, "vICFileDirectory", DbType.String, vICFileDirectory);
                currentDatabase.AddInParameter(cmd, "vICurrentYear", DbType.String, vICurrentYear);

                currentDatabase.ExecuteNonQuery(cmd);
                vRetVal = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex) 
            {
                DALException.SendException(ex);
            }
            finally 
            {
                // cmd is still null if the role check or command creation failed, hence the guard.
                if (cmd != null) cmd.Dispose();
            }

            // Stays empty when an exception was caught and the catch block completed.
            return vRetVal;
        }
    }
}
