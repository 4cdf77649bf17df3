/*
 * Reads and updates the narration master. GetNarrationMasterDetails fills a BorrowReader from one
 * cursor. SaveNarrationMasterDetails sends an action code with a narration code and description
 * and returns the procedure's result text. Both methods use the Pk_cashbankjournal package, pass
 * exceptions to DALException.SendException and dispose the command in finally.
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
    public sealed class NarrationMasterDAL : DALBase
    {
        public NarrationMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region GetNarrationMasterDetails
        /// <summary>
		/// This Method is used to Get NarrationMasterDetails.
		/// </summary>
		/// <param name="vBorrowReader">Holds the Borrow IDataReader..</param>
        public void GetNarrationMasterDetails(BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.Sp_getnarrationmaster");
                
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_narration");
                // The trailing true is passed on to DALDatabase.ExecuteReader, as in
                // ImportOpeningBalanceMaster, Getexpclientlist and GetPledgePreferenceMaster.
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
        #region SaveNarrationMasterDetails

        /// <summary>
        /// This Method is used to Save Narration Master into Database.
        /// </summary>
        /// <param name="vNarrationMasterSC">Holds the NarrationMasterSC Entity.</param>
        /// <returns>Returns string.</returns>
        public string SaveNarrationMasterDetails(NarrationMasterSC vNarrationMasterSC, string vUact)
        {
            // Returned unchanged as an empty string if the call fails and SendException returns.
            string vResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_cashbankjournal.sp_updatenarrationmaster");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // Parameters go in the order Icuact, Icnacode, Icnadesc, after SetResult. Neither
                // vUact nor the two SC fields are checked here.
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "Icnacode", DbType.String, vNarrationMasterSC.CNACODE);
                currentDatabase.AddInParameter(dbCommand, "Icnadesc", DbType.String, vNarrationMasterSC.CNADESC);
                
                currentDatabase.ExecuteNonQuery(dbCommand);
                // The result is read before the finally block disposes the command.
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally { if (dbCommand != null) dbCommand.Dispose(); }

            return vResult;
        }
        #endregion
    }
}
