/*
 * Reads and saves AMC fee scheme data through stored procedures in the pk_amcfees package.
 * GetClientAMCChargesMasterDetailsList streams the client fee details for a firm and scheme code
 * into the caller's BorrowReader. SaveAMCChargesMasterList sends the firm, action code, import
 * file name and scheme code, and returns the procedure's result text. Both methods dispose their
 * command in finally and route exceptions to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;

using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public class AMCChargesMasterDAL : DALBase
    {
        public AMCChargesMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Rows reach the caller only through vBorrowReader, from the single cursor
        /// cur_out_first_table. This method leaves vResult as an empty string.
        /// </summary>
        public void GetClientAMCChargesMasterDetailsList(int vFirmNumber, string vSchemeCode, out string vResult, BorrowReader vBorrowReader)
        {
            DbCommand vDbCmd = null;
            vResult = string.Empty;
            try
            {

                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_amcfees.sp_getclientfeedetails");

                // The firm number is bound as Int64 here but as Int32 in the save call below.
                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vDbCmd, "icfeesmaincode", System.Data.DbType.String, vSchemeCode);

                DALDatabase.AddCursor(currentDatabase, vDbCmd, "cur_out_first_table");
                                
                DALDatabase.ExecuteReader(currentDatabase, vDbCmd, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null)
                    vDbCmd.Dispose();
            }
        }

        public string SaveAMCChargesMasterList(AMCChargesMasterSC vAMCChargesMasterSC, string vICIMPORTFILENAME, string vUact)
        {
            string vResult = string.Empty;
            DbCommand vDbCmd = null;
            try
            {
                vDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_amcfees.sp_amccldpfees");
                // The result registered by SetResult is read back by GetResult after
                // ExecuteNonQuery. If execution throws, the method returns the initial empty
                // string once SendException returns.
                DALDatabase.SetResult(currentDatabase, vDbCmd);


                currentDatabase.AddInParameter(vDbCmd, "infirmnumber", System.Data.DbType.Int32, vAMCChargesMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCmd, "iuact", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(vDbCmd, "icimportfilename", System.Data.DbType.String, vICIMPORTFILENAME);
                currentDatabase.AddInParameter(vDbCmd, "icamcschemecode", System.Data.DbType.String, vAMCChargesMasterSC.CAMCSCHEMECODE);

                currentDatabase.ExecuteNonQuery(vDbCmd);
                vResult = DALDatabase.GetResult(currentDatabase, vDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCmd != null)
                    vDbCmd.Dispose();
            }

            return vResult;
        }
    }
}
