/*
 * Loads and saves group master records for a firm. GetGroupMaster has GroupMasterDAL run the query
 * and maps its single result set in the reader callback with FillGroupMasterSC, then wraps the
 * list in a ListContainer and serializes it with BLLCompressor. SaveGroupMaster hands the record
 * and the action string to the DAL and returns its message.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace BLL.Masters
{
    /// <summary>
    /// Group Master Details
    /// </summary>
    public class GroupMasterBLL
    {
        /// <summary>
        /// Unlike the private user property in the other master BLLs, this one is public with a
        /// setter. Setting it after construction changes the user that every later GroupMasterDAL
        /// is built with.
        /// </summary>
        public UserSC CurrUserObj { get; set; }

        /// <summary>
        /// GroupMaster Constructor
        /// </summary>
        /// <param name="vCurrUserObj">For Authentication<see cref="UserSC"/></param>
        public GroupMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Get Group Master Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns>Group Master Details<see cref="ServiceResponse"/></returns>
        public ServiceResponse GetGroupMaster(int vFirmNumber)
        {
            ServiceResponse mResult = null;
            ListContainer mListContainer = new ListContainer();
            List<GroupMasterSC> mGroupMasterSC = null;
            GroupMasterDAL mGroupMasterDAL = new GroupMasterDAL(CurrUserObj);
            mGroupMasterDAL.GetGroupMaster(vFirmNumber, delegate (DbDataReader vReader)
            {
                string[] mColumns = vReader.GetColumnNames();

                // Rows are mapped straight from the reader inside the callback, before the DAL
                // gets control back.
                mGroupMasterSC = FillGroupMasterSC(vReader);
            });

            // The list is null when the firm has no group rows.
            mListContainer.AddCollection(mGroupMasterSC);

            //Method for serialize the Model
            mResult = BLLCompressor.Serialize(ref mListContainer);
            return mResult;
        }

        /// <summary>
        /// Save Group Master Details
        /// </summary>
        /// <param name="vGroupMasterSC">Group Master Details<see cref="GroupMasterSC"/> As parameter</param>
        /// <param name="vUact">To Make Insert or Update Operation<see cref="string"/></param>
        /// <returns>Message about Operations<see cref="string"/></returns>
        public string SaveGroupMaster(GroupMasterSC vGroupMasterSC, string vUact)
        {
            string mResult = string.Empty;

            GroupMasterDAL mGroupMasterDAL = new GroupMasterDAL(CurrUserObj);
            // vUact is passed through without checks, and the DAL's message is returned unchanged.
            mResult = mGroupMasterDAL.SaveGroupMaster(vGroupMasterSC, vUact);

            return mResult;
        }

        /// <summary>
        /// Fill Group Master Details
        /// </summary>
        /// <param name="vDbDataReader"><see cref="DbDataReader"/> database object</param>
        /// <returns>List of <see cref="GroupMasterSC"/></returns>
        public static List<GroupMasterSC> FillGroupMasterSC(DbDataReader vDbDataReader)
        {
            List<GroupMasterSC> mList = null;
            if (!vDbDataReader.HasRows) return null;

            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new GroupMasterSC
                     {
                         // Address, contact and location fields are read as strings. NFIRMNUMBER
                         // is read as 32-bit and NDPID as 64-bit, the same widths the general
                         // accounts mapper uses.
                         CGROUPCODE = dr.GetString("CGROUPCODE"),
                         CGROUPNAME = dr.GetString("CGROUPNAME"),
                         CGROUPADDRESS1 = dr.GetString("CGROUPADDRESS1"),
                         CGROUPADDRESS2 = dr.GetString("CGROUPADDRESS2"),
                         CGROUPADDRESS3 = dr.GetString("CGROUPADDRESS3"),
                         CGROUPCITY = dr.GetString("CGROUPCITY"),
                         CGROUPSTATE = dr.GetString("CGROUPSTATE"),
                         CGROUPCOUNTRY = dr.GetString("CGROUPCOUNTRY"),
                         CGROUPZIP = dr.GetString("CGROUPZIP"),
                         CGROUPPHONE1 = dr.GetString("CGROUPPHONE1"),
                         CGROUPFAX = dr.GetString("CGROUPFAX"),
                         CGROUPEMAIL = dr.GetString("CGROUPEMAIL"),
                         NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                         NDPID = dr.GetInt64("NDPID"),
                     }).ToList();
            return mList;
        }
    }
}
