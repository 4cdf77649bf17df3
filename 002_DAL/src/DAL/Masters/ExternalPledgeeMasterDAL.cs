/*
 * Maintains external pledgees. It lists them from a ref cursor, saves one pledgee's name and
 * address through a stored procedure, and looks up a DP name by ID with an inline query. Each
 * method builds one command on the inherited currentDatabase and disposes it in finally, handing
 * errors to DALException.SendException. The save returns the procedure's result text; the lookup
 * returns the name found.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DAL;
using Model.Masters;
using Model.Authentication;



namespace DAL.Masters
{
    /// <summary>
    /// Encapsulates all the technical implementation details of ExternalPledgeeMaster module for accessing data from an underlying database.
    /// </summary>
    public sealed class ExternalPledgeeMasterDAL : DALBase
    {
        /// <summary>
        /// Initializes a new instance of the ExternalPledgeeMasterDAL class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object of current application user.</param>
        public ExternalPledgeeMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region **********public methods**********

        /// <summary>
        /// Streams the Cur_out_externalpledgee cursor into the reader. No input parameters are
        /// sent, so every pledgee the procedure returns comes back.
        /// </summary>
        public void GetExternalPledgeeMaster(BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getExternalPledgee");               
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_externalpledgee");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

        }

        #endregion


        #region Save/Delete

        /// <summary>
        /// Saves one pledgee. vUact is passed unchanged as Icuact. CPLEDGEEBOID, the name, three
        /// address lines, city, state, country, PIN code and email all come from the SC object.
        /// Unlike the other saves in these classes, no firm number is sent. Returns the text
        /// GetResult reads after execution.
        /// </summary>
        public string SaveExternalPledgeeMaster(ExternalPledgeeMasterSC vExternalPledgeeMasterSC, string vUact)
        {
            string message = string.Empty;
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_pledgeemaster");
                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddInParameter(cmd, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmd, "Icpledgeeboid", DbType.String, vExternalPledgeeMasterSC.CPLEDGEEBOID);
                currentDatabase.AddInParameter(cmd, "Icpledgeename", DbType.String, vExternalPledgeeMasterSC.CPLEDGEENAME);
                currentDatabase.AddInParameter(cmd, "Icaddress1", DbType.String, vExternalPledgeeMasterSC.CADDRESSLINE1);
                currentDatabase.AddInParameter(cmd, "Icaddress2", DbType.String, vExternalPledgeeMasterSC.CADDRESSLINE2);
                currentDatabase.AddInParameter(cmd, "Icaddress3", DbType.String, vExternalPledgeeMasterSC.CADDRESSLINE3);
                currentDatabase.AddInParameter(cmd, "Iccity", DbType.String, vExternalPledgeeMasterSC.CCITY);
                currentDatabase.AddInParameter(cmd, "Icstate", DbType.String, vExternalPledgeeMasterSC.CSTATE);
                currentDatabase.AddInParameter(cmd, "Iccountry", DbType.String, vExternalPledgeeMasterSC.CCOUNTRY);
                currentDatabase.AddInParameter(cmd, "Icpin", DbType.String, vExternalPledgeeMasterSC.CPINCODE);
                currentDatabase.AddInParameter(cmd, "Icemail", DbType.String, vExternalPledgeeMasterSC.CEMAILADDRESS);
  
                currentDatabase.ExecuteNonQuery(cmd);
                message = DALDatabase.GetResult(currentDatabase, cmd);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return message;
        }
       
        #endregion Save/Delete

        /// <summary>
        /// Returns the cdpname of the tbldpmast row whose ndpid equals vDpID. The ID is bound as
        /// the :ndpid variable rather than joined into the query text.
        /// </summary>
        public string GetDPNameList(string vDpID)
        {

            DbCommand cmd = null;
            string query = string.Empty;
            string message = string.Empty;

            try
            {

                query = "select tbldpmast.cdpname from tbldpmast where ndpid=:ndpid";

                cmd = currentDatabase.GetSqlStringCommand(query);
                currentDatabase.AddInParameter(cmd, "ndpid", DbType.String, vDpID);
                // ExecuteScalar yields the first column of the first row, or null when no row
                // matches. System.Convert.ToString turns both null and DBNull into an empty
                // string, so an unknown ID gives an empty result, not an exception.
                object eqval = currentDatabase.ExecuteScalar(cmd);
                message = System.Convert.ToString(eqval);

            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return message; ;
        }
    }
}
