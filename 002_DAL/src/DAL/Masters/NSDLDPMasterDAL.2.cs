/*
 * Lists and saves entries of the NSDL DP master. GetNSDLDPMaster takes no input and returns one
 * cursor through a BorrowReader. SaveNSDLDPMaster sends an action code and the participant's id,
 * name, four address lines, zip code, phone and fax, then returns the procedure's result text.
 * Each method builds its own command on currentDatabase, hands any exception to
 * DALException.SendException and disposes the command in finally.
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
    public sealed class NSDLDPMasterDAL : DALBase
    {
        public NSDLDPMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region GetNSDLDPMaster
        /// <summary>
		/// This Method is used to Get GetNSDLDPMaster.
		/// </summary>
		/// <param name="vBorrowReader">Holds the Borrow IDataReader..</param>
        public void GetNSDLDPMaster(BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_getnsdldpdetails");

                // The procedure has no input parameters, so the output cursor is the only
                // parameter on the command.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_nsdldpdetails");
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
        #region SaveNSDLDPMaster

        /// <summary>
        /// This Method is used to Save NSDLDPMaster into Database.
        /// </summary>
        /// <param name="vNSDLDPMasterSC">Holds the NSDLDPMasterSC Entity.</param>
        /// <returns>Returns string.</returns>
        public string SaveNSDLDPMaster(string vUact, NSDLDPMasterSC vNSDLDPMasterSC)
        {
            // Stays empty when an exception is passed to SendException and that call returns, so
            // the caller then gets an empty string.
            string vResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                // Unlike the reader above, this procedure is called directly in the schema rather
                // than through a package.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_nsdldpmaster");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // vUact is sent under the name Icuact exactly as given; this method does not check
                // its value.
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "Icdpid", DbType.String, vNSDLDPMasterSC.CDPID);
                currentDatabase.AddInParameter(dbCommand, "Icdpname", DbType.String, vNSDLDPMasterSC.CDPNAME);
                currentDatabase.AddInParameter(dbCommand, "Icdpaddress1", DbType.String, vNSDLDPMasterSC.CDPADDRESS1);
                currentDatabase.AddInParameter(dbCommand, "Icdpaddress2", DbType.String, vNSDLDPMasterSC.CDPADDRESS2);
                currentDatabase.AddInParameter(dbCommand, "Icdpaddress3", DbType.String, vNSDLDPMasterSC.CDPADDRESS3);
                currentDatabase.AddInParameter(dbCommand, "Icdpaddress4", DbType.String, vNSDLDPMasterSC.CDPADDRESS4);
                currentDatabase.AddInParameter(dbCommand, "Icdpzipcode", DbType.String, vNSDLDPMasterSC.CDPZIPCODE);
                currentDatabase.AddInParameter(dbCommand, "Icdpphone", DbType.String, vNSDLDPMasterSC.CDPPHONE);
                currentDatabase.AddInParameter(dbCommand, "Icdpfax", DbType.String, vNSDLDPMasterSC.CDPFAX);
                // The save runs as a non-query. Its outcome is not returned as rows but is read
                // with GetResult on the next step.
                currentDatabase.ExecuteNonQuery(dbCommand);

                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally { if (dbCommand != null) dbCommand.Dispose(); }

            return vResult;
        }
        #endregion
    }
}
