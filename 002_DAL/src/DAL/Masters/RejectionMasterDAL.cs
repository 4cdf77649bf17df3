/*
 * Reads the list of rejection reasons and saves one rejection entry, both through stored
 * procedures on the inherited currentDatabase. GetRejectionMaster streams a single cursor to the
 * caller's BorrowReader. SaveRejectionMaster sends the firm, action code, rejection code and
 * description, then returns the procedure's result text.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using TelraVio;
using CustomException;

namespace DAL.Masters
{
    /// <summary>
    /// Statement      :	Data access file for Master Rejectionmaster module
    /// Project        :  BelmeRa
    /// Description    :	It has all methods of Rejection as partof Masters
    /// List of Methods
    /// 1)   GetRejectionMaster    - Get details of Rejection
    /// 2)   SaveRejectionMaster   - Save Details to database for the given financenumber and vUact-Type(Rejection List)
    /// </summary>
    public sealed class RejectionMasterDAL : DALBase
    {
        public RejectionMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// DAL method to get all Rejection description  for rejection
        /// </summary>
        /// <param name="vBorrowReader"></param>
        public void GetRejectionMaster(BorrowReader vBorrowReader)
        {
            DbCommand currentDbCommand = null;
            // No firm number or other input is sent, only the output cursor, so every caller gets
            // the same rejection list.
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getrejectiondetails"); //Set the name of the stored proc to execute
                //Add all DBCursors //Add Out Cursor - Does not open reader //ADD Results- Does not open reader
                //Add Out Params -Does not open reader
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_rejectiondetails");
                //Execute DataReader / donot dipose the reader
                DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
        }

        /// <summary>
        /// DAL method to save Rejection  to database.Call the stp to perform the action
        /// </summary>
        /// <param name="vRejectionMasterSC">RejectionMasterSC instance</param>
        /// <param name="vUact">Unique action code to identify the requist</param>
        /// <returns>Result after save</returns>
        public string SaveRejectionMaster(Model.Masters.RejectionMasterSC vRejectionMasterSC, string vUact)
        {
            string strResult = string.Empty;
            DbCommand currentDbCommand = null;
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_rejectionmaster"); //Set the name of the stored proc to execute
                // SetResult is placed before the inputs so that GetResult can read the procedure's
                // answer after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, currentDbCommand); //It works based on the convention query/Url
                //Add all IN Parameters
                currentDatabase.AddInParameter(currentDbCommand, "Infirmnumber", DbType.Int64, vRejectionMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentDbCommand, "Icuact", DbType.String, vUact);
                // The rejection code is bound as Int64 and the description as text, while vUact,
                // taken from the caller, sits alongside them.
                currentDatabase.AddInParameter(currentDbCommand, "Inrejectioncode", DbType.Int64, vRejectionMasterSC.NREJECTIONCODE);
                currentDatabase.AddInParameter(currentDbCommand, "Icrejectiondesc", DbType.String, vRejectionMasterSC.CREJECTIONDESC);
                //Execute stored proc
                currentDatabase.ExecuteNonQuery(currentDbCommand);
                //Get Output from current Command.
                strResult = DALDatabase.GetResult(currentDatabase, currentDbCommand);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
            // The result is the procedure's text, or empty when the call stopped before GetResult.
            return strResult;
        }
    }
}
