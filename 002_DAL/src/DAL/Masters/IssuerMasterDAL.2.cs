/*
 * Fetches the details of one issuer by running a stored procedure that returns three output
 * cursors into the caller's BorrowReader. The constructor passes the current user object to
 * DALBase, and the method runs on DALBase's currentDatabase.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.Common;
#endregion
namespace DAL.Masters
{
	public sealed class IssuerMasterDAL : DALBase
	{
		public IssuerMasterDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj):base(vCurrUserObj){
        }    

        #region GetIssuerDetails
        /// <summary>
		/// This Method is used to Get IssuerDetails.
		/// </summary>
		/// <param name="vNISSUERID">Holds the Numeric value of NISSUERID</param> 		
		/// <param name="vBorrowReader">Holds the Borrow IDataReader..</param>
        public void GetIssuerDetails(Int64 vNISSUERID, BorrowReader vBorrowReader)
        {
            // Declared outside the try so the finally block can reach it. It stays null if
            // creating the command throws, and the null check then skips disposal.
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getissuerdetails");
                // vNISSUERID is sent as a 64-bit value with no range check, so any value,
                // including zero, goes to the procedure as given.
                currentDatabase.AddInParameter(dbCommand, "inissuerid", DbType.Int64, vNISSUERID);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_issuermaster");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_issuerdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_isindetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion
    }
}
