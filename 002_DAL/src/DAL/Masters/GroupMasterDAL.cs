/*
 * Reads and saves group master records for a firm through dpcdsl procedures. GetGroupMaster fills
 * a BorrowReader from one cursor. SaveGroupMaster sends the group code, name, three address lines,
 * city, state, country, zip, phone, fax and email along with an action code, and returns the
 * result string captured by SetResult/GetResult. Commands are disposed in finally, and exceptions
 * go to DALException.SendException.
 */
using System;

using Model.Authentication;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;
using Model.Masters;

namespace DAL.Masters
{
    sealed public class GroupMasterDAL : DALBase
    {
        public GroupMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { 
        }
        /// <summary>
        /// The firm number is widened to Int64 for the binding; the rows are streamed into
        /// vBorrowReader.
        /// </summary>
        public void GetGroupMaster(Int32 vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getgroupmaster");
                currentDatabase.AddInParameter(lCommand, "Infirmnumber", DbType.Int64, vFirmNumber);
                DALDatabase.AddCursor(currentDatabase, lCommand, "Cur_out_groupmaster");
                DALDatabase.ExecuteReader(currentDatabase, lCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
        }
        /// <summary>
        /// vUact is passed through unchanged; this method never interprets it.
        /// </summary>
        public String SaveGroupMaster(GroupMasterSC vGroupMasterSC, String vUact)
        {
            string lResult = string.Empty;
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_groupmaster");
                // The result parameter is registered before the inputs and read back only after
                // ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddInParameter(lCommand, "Infirmnumber", DbType.Int64, vGroupMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(lCommand, "Icgroupcode", DbType.String, vGroupMasterSC.CGROUPCODE);
                currentDatabase.AddInParameter(lCommand, "Icgroupname", DbType.String, vGroupMasterSC.CGROUPNAME);
                // Only three address lines and one phone number are sent; any other contact fields
                // on the model are ignored.
                currentDatabase.AddInParameter(lCommand, "Icgroupaddress1", DbType.String, vGroupMasterSC.CGROUPADDRESS1);
                currentDatabase.AddInParameter(lCommand, "Icgroupaddress2", DbType.String, vGroupMasterSC.CGROUPADDRESS2);
                currentDatabase.AddInParameter(lCommand, "Icgroupaddress3", DbType.String, vGroupMasterSC.CGROUPADDRESS3);
                currentDatabase.AddInParameter(lCommand, "Icgroupcity", DbType.String, vGroupMasterSC.CGROUPCITY);
                currentDatabase.AddInParameter(lCommand, "Icgroupstate", DbType.String, vGroupMasterSC.CGROUPSTATE);
                currentDatabase.AddInParameter(lCommand, "Icgroupcountry", DbType.String, vGroupMasterSC.CGROUPCOUNTRY);
                currentDatabase.AddInParameter(lCommand, "Icgroupzip", DbType.String, vGroupMasterSC.CGROUPZIP);
                currentDatabase.AddInParameter(lCommand, "Icgroupphone1", DbType.String, vGroupMasterSC.CGROUPPHONE1);
                currentDatabase.AddInParameter(lCommand, "Icgroupfax", DbType.String, vGroupMasterSC.CGROUPFAX);
                currentDatabase.AddInParameter(lCommand, "Icgroupemail", DbType.String, vGroupMasterSC.CGROUPEMAIL);

                currentDatabase.ExecuteNonQuery(lCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            // Stays empty when execution fails and SendException returns.
            return lResult;
        }
    }
}
