/*
 * Reads and saves bank reconciliation data for the automatic reconciliation path. Both read
 * methods give a new Transaction object the current database connection and call its matching
 * query. They return the DataSet only when the output string that query fills reads OK after
 * trimming; otherwise they return null. SaveBankAutoReco first checks the logged-in user against
 * the CDSLOTHERSBANKAUTORECO role, then runs the dpcdsl.sp_bankautoreco stored procedure and
 * returns the result string that DALDatabase reads back from the command.
 */
using System;
using System.Data;
using System.Data.Common;

using TelraVio;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace DAL.Transactions
{
    public sealed class BankRecoDAL : DALBase
    {
        public BankRecoDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }


        /// <summary>
        /// This method returns the list for bank reconciliation
        /// </summary>
        /// <param name="vBankRecoParamSC"></param>   	
        /// <returns></returns>
        public DataSet GetListForBankReco(BankRecoParamSC vBankRecoParamSC)
        {
            string strOutput = "";
            try
            {
                // A Transaction is created on each call and must be given currentDatabase before
                // any of its queries run.
                Transaction vTransaction = new Transaction();
                vTransaction.OraConnection = currentDatabase;

                DataSet vDataSet = vTransaction.GetListForBankReco(vBankRecoParamSC.NFIRMNUMBER, ref strOutput, false);

                // Trim lets a padded status such as "OK  " count as success; any other text,
                // including an empty string, makes the method return null, the same value it
                // returns after a caught exception.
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

        public DataSet GetDataForAutoBankReco(BankRecoParamSC vBankRecoParamSC)
        {
            string strOutput = "";
            try
            {
                Transaction vTransaction = new Transaction();
                vTransaction.OraConnection = currentDatabase;

                // Besides the firm number, the query receives the start and end dates, source
                // code, financial year and reconciliation status taken from the parameter object.
                DataSet vDataSet = vTransaction.GetDataForAutoBankReco(vBankRecoParamSC.NFIRMNUMBER,
                    vBankRecoParamSC.DSTARTDATE, vBankRecoParamSC.DENDDATE,
                    vBankRecoParamSC.CFROMCODE, vBankRecoParamSC.CFINANCIALYEAR,
                    vBankRecoParamSC.RECOSTATUS, ref strOutput, false);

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

        public string SaveBankAutoReco(int vInFirmNumber, string vIUCACT, string vICFileName1, 
            string vICFileName2, string vICFileDirectory, string vICurrentYear) 
        {
            string strOutput = string.Empty;
            DbCommand vDbCommand = null;
            try
            {
                ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;

                // The role check runs before any command is built, and a result other than OK is
                // passed to DALException.SendMessage.
                string strvalidate = vValidateConnection.checkRoles("CDSLOTHERSBANKAUTORECO", CurrUserObj.LoginName, 0);
                if (strvalidate != "OK")
                    DALException.SendMessage(strvalidate);


                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_bankautoreco");
                // SetResult prepares the command before the input parameters are added, and
                // GetResult later reads the outcome from that same command, so both calls must use
                // the same vDbCommand.
                DALDatabase.SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "vInFirmNumber", DbType.Int32, vInFirmNumber);
                currentDatabase.AddInParameter(vDbCommand, "vIUCACT", DbType.String, vIUCACT);
                currentDatabase.AddInParameter(vDbCommand, "vICFileName1", DbType.String, vICFileName1);
                currentDatabase.AddInParameter(vDbCommand, "vICFileName2", DbType.String, vICFileName2);
                currentDatabase.AddInParameter(vDbCommand, "vICFileDirectory", DbType.String, vICFileDirectory);
                currentDatabase.AddInParameter(vDbCommand, "vICurrentYear", DbType.String, vICurrentYear);
                
                // ExecuteNonQuery yields no rows; the outcome comes only from GetResult. If the
                // catch path runs, strOutput keeps its empty starting value.
                currentDatabase.ExecuteNonQuery(vDbCommand);
                strOutput = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                // vDbCommand is still null if the failure came before GetStoredProcCommand
                // returned, so this check avoids calling Dispose on a command that was never
                // created.
                if (vDbCommand != null)
                {
                    vDbCommand.Dispose();
                }
            }
            return strOutput;
        }
    } // end of class

} // end of namespace
