/*
 * Reads and saves group master records, which are keyed by firm number and group code. Both
 * methods create a stored-procedure command on the inherited currentDatabase and add named inputs.
 * GetGroupMaster returns one output cursor that DALDatabase.ExecuteReader streams into the
 * caller's BorrowReader. SaveGroupMaster sends the group's code, name, three address lines, city,
 * state, country, zip, phone, fax and email. It then returns the text that the procedure reports
 * through the parameter set up by SetResult. Exceptions in either method go to
 * DALException.SendException, and the command is disposed in finally.
 */
using System;
using System.Data.Common;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;

using BelmeRa.Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Masters
{
    public sealed class GroupMasterDAL : DALBase
    {
        #region Constructor
        public GroupMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        #region Public Methods
        #region Gets
        #region GroupMaster
        /// <summary>
        /// Nothing is returned here. The rows reach the caller only through vBorrowReader, which
        /// reads the single group master cursor.
        /// </summary>
        public void GetGroupMaster(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getgroupmaster");

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int64, vFirmNumber);
                // This cursor name has to match the output cursor declared by the procedure for
                // its rows to be bound.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_groupmaster");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }

        #endregion GroupMaster
        #endregion Gets

        #region Saves
        #region GroupMaster
        /// <summary>
        /// vUact is passed through as the action code. The method returns the procedure's result
        /// text, or an empty string if an exception is caught and SendException returns.
        /// </summary>
        public string SaveGroupMaster(GroupMasterSC vGroupMasterSC, string vUact)
        {
            string Result = string.Empty;

            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_groupmaster");

                // Set up before the inputs and read back by GetResult once ExecuteNonQuery has
                // run.
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int64, vGroupMasterSC.NFIRMNUMBER);

                // The action code is sent as DbType.String here. The general accounts and holiday
                // saves send their action codes as AnsiString.
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, vUact);


                // Every group field is passed as given, with no trimming or null substitution.
                // Null properties go to AddInParameter unchanged.
                currentDatabase.AddInParameter(dbCommand, "Icgroupcode", DbType.String, vGroupMasterSC.CGROUPCODE);

                currentDatabase.AddInParameter(dbCommand, "Icgroupname", DbType.String, vGroupMasterSC.CGROUPNAME);

                currentDatabase.AddInParameter(dbCommand, "Icgroupaddress1", DbType.String, vGroupMasterSC.CGROUPADDRESS1);

                currentDatabase.AddInParameter(dbCommand, "Icgroupaddress2", DbType.String, vGroupMasterSC.CGROUPADDRESS2);

                currentDatabase.AddInParameter(dbCommand, "Icgroupaddress3", DbType.String, vGroupMasterSC.CGROUPADDRESS3);

                currentDatabase.AddInParameter(dbCommand, "Icgroupcity", DbType.String, vGroupMasterSC.CGROUPCITY);

                currentDatabase.AddInParameter(dbCommand, "Icgroupstate", DbType.String, vGroupMasterSC.CGROUPSTATE);

                currentDatabase.AddInParameter(dbCommand, "Icgroupcountry", DbType.String, vGroupMasterSC.CGROUPCOUNTRY);

                currentDatabase.AddInParameter(dbCommand, "Icgroupzip", DbType.String, vGroupMasterSC.CGROUPZIP);

                currentDatabase.AddInParameter(dbCommand, "Icgroupphone1", DbType.String, vGroupMasterSC.CGROUPPHONE1);

                currentDatabase.AddInParameter(dbCommand, "Icgroupfax", DbType.String, vGroupMasterSC.CGROUPFAX);

                currentDatabase.AddInParameter(dbCommand, "Icgroupemail", DbType.String, vGroupMasterSC.CGROUPEMAIL);

                currentDatabase.ExecuteNonQuery(dbCommand);

                // If ExecuteNonQuery throws, Result is never assigned and keeps its empty initial
                // value.
                Result = DALDatabase.GetResult(currentDatabase, dbCommand);


            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return Result;
        }

        #endregion GroupMaster
        #endregion Saves
        #endregion Public Methods
    }
}
