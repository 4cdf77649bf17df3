/*
 * Reads and saves pledgee preferences for a firm. GetPledgePreferenceMaster loads one cursor into
 * a BorrowReader for a firm number. SavePledgePreferenceMaster sends an action code, the pledgee's
 * BO id and name and a numeric preference, then returns the procedure's result text. Both build a
 * fresh command on currentDatabase, pass exceptions to DALException.SendException and dispose the
 * command in finally.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
#endregion
namespace DAL.Masters
{
    public sealed class PledgePreferenceMasterDAL : DALBase
    {
        public PledgePreferenceMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region GetPledgePreferenceMaster
        /// <summary>
		/// This Method is used to Get PledgePreferenceMasterDetails.
		/// </summary>
		/// <param name="vFirmnumber">Holds the Int32 value of vFirmnumber.</param>
		/// <param name="vBorrowReader">Holds the Borrow IDataReader..</param>
        public void GetPledgePreferenceMaster(Int32 vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getpledgeepref");
                // The Int32 firm number is sent as DbType.Int64 here, while the save method sends
                // the firm number as Int32.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmnumber);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pldgeepref");
                // The trailing true is an extra argument to DALDatabase.ExecuteReader, as in the
                // narration and miles reads.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader,true);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion
        #region SavePledgePreferenceMaster

        /// <summary>
        /// This Method is used to Save PledgePreference Master into Database.
        /// </summary>
        /// <param name="vPledgePreferenceMasterSC">Holds the PledgePreferenceMasterSC Entity.</param>
        /// <returns>Returns string.</returns>
        public string SavePledgePreferenceMaster(PledgePreferenceMasterSC vPledgePreferenceMasterSC, string vUact)
        {
            // Returned as an empty string if the call fails and SendException returns.
            string vResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_pledgeepreference");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vPledgePreferenceMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "Icpledgeeboid", DbType.String, vPledgePreferenceMasterSC.CPLEDGEEBOID);                
                // The field CPLEDGEEBONAME is sent under the parameter name Icpledgeename.
                currentDatabase.AddInParameter(dbCommand, "Icpledgeename", DbType.String, vPledgePreferenceMasterSC.CPLEDGEEBONAME);
                // NPREFERENCE is sent as a 32-bit number with no range or duplicate check here, so
                // any rules on preference order are left to the procedure.
                currentDatabase.AddInParameter(dbCommand, "Inpreference", DbType.Int32, vPledgePreferenceMasterSC.NPREFERENCE);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // The result is read after ExecuteNonQuery and before the finally block disposes
                // the command.
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand); 

            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally { if (dbCommand != null) dbCommand.Dispose(); }

            return vResult;
        }
        #endregion
    }
}
