/*
 * Reads and saves external pledgor records through Oracle stored procedures, and looks up a
 * depository participant's name with a parameterised query. Each method builds its own DbCommand
 * from the inherited currentDatabase, runs it once and disposes it in finally, so no command state
 * is shared between calls. Errors are handed to DALException.SendException rather than handled
 * here. If that call returns instead of throwing, each method returns whatever value it held
 * before the failure.
 */
using System;
using System.Linq;

using System.Data.Common;
using System.Data;
using Model.Masters;
using Model;
using Model;
using Model;
namespace DAL.Masters
{
    public sealed class ExternalPledgorMasterDAL : DALBase
    {
        #region Constructor

        /// <summary>
        /// Passes the user object to DALBase, which supplies the currentDatabase that every method
        /// below uses.
        /// </summary>
        public ExternalPledgorMasterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods

        #region GetExternalPledgorDetails
        /// <summary>
        /// To Get External Pledgor Details
        /// </summary>
        /// <param name="vBorrowReader"></param>
        public void GetExternalPledgorMaster(BorrowReader vBorrowReader)
        {
            //Variable declaration and Object initialization
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getExternalPledgor");

                // The procedure returns its rows through this named ref cursor. The rows go into
                // the caller's BorrowReader rather than being returned, so the method itself
                // returns nothing.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_externalpledgor");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }
        #endregion

        #region SaveExternalPledgorMaster
        /// <summary>
        /// To Save External Pledgor Master
        /// </summary>
        /// <param name="vExternalPledgorMasterSC"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SaveExternalPledgorMaster(ExternalPledgorMasterSC vExternalPledgorMasterSC, string vUact)
        {
            string vResult = string.Empty;
            //Variable declaration and Object initialization
            DbCommand dbCommand = null;

            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_pledgormaster");

                // Set up before the input parameters and read back by GetResult after
                // ExecuteNonQuery, so the status string exists only once the procedure has run.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // vUact is passed straight through, and the database decides what the procedure
                // does for a given value.
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "Icpledgorboid", DbType.String, vExternalPledgorMasterSC.CPLEDGORBOID);
                currentDatabase.AddInParameter(dbCommand, "Icpledgorname", DbType.String, vExternalPledgorMasterSC.CPLEDGORNAME);
                currentDatabase.AddInParameter(dbCommand, "Icaddress1", DbType.String, vExternalPledgorMasterSC.CADDRESSLINE1);
                currentDatabase.AddInParameter(dbCommand, "Icaddress2", DbType.String, vExternalPledgorMasterSC.CADDRESSLINE2);
                currentDatabase.AddInParameter(dbCommand, "Icaddress3", DbType.String, vExternalPledgorMasterSC.CADDRESSLINE3);
                currentDatabase.AddInParameter(dbCommand, "Iccity", DbType.String, vExternalPledgorMasterSC.CCITY);
                currentDatabase.AddInParameter(dbCommand, "Icstate", DbType.String, vExternalPledgorMasterSC.CSTATE);
                currentDatabase.AddInParameter(dbCommand, "Iccountry", DbType.String, vExternalPledgorMasterSC.CCOUNTRY);
                currentDatabase.AddInParameter(dbCommand, "Icpin", DbType.String, vExternalPledgorMasterSC.CPINCODE);
                currentDatabase.AddInParameter(dbCommand, "Icemail", DbType.String, vExternalPledgorMasterSC.CEMAILADDRESS);

                currentDatabase.ExecuteNonQuery(dbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vResult;

        }
        #endregion

        #region GetPledgorDPNameList
        public string GetPledgorDPNameList(string vDpID)
        {
            //Variable declaration and Object initialization
            DbCommand dbCommand = null;
            string vSql = string.Empty;
            string vDPName = string.Empty;
            try
            {
                // The DP id is bound as the named parameter :ndpid instead of being spliced into
                // the SQL text.
                vSql = "select tbldpmast.cdpname from tbldpmast where ndpid=:ndpid";
                dbCommand = currentDatabase.GetSqlStringCommand(vSql);
                currentDatabase.AddInParameter(dbCommand, "ndpid", DbType.String, vDpID);


                // ExecuteScalar yields the first column of the first row. With no matching DP id
                // it gives null, and Convert.ToString turns null or DBNull into an empty string,
                // so a successful run never returns null.
                object o = currentDatabase.ExecuteScalar(dbCommand);

                vDPName = Convert.ToString(o);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return vDPName;
        }
        #endregion
        #endregion

    }
}
