/*
 * Loads a firm's account groups and saves a group. The load callback maps the single result set
 * with a public static helper and puts the list into a container as its only item. The container
 * is then compressed for the response. The save hands the group and action code to the data layer
 * and returns the string it gives back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using Model;
using Model.Authentication;
using System.Data.Common;
using System.ServiceModel;
using DAL.Masters;
using Model.Masters;

namespace BLL.Masters
{
    public class GroupMasterBLL
    {
        #region PROPERTY DECLARATION

        /// <summary>
        /// This property is public and settable, unlike in the other business classes. A new value
        /// takes effect on the next load or save, because each call builds a fresh data-layer
        /// object from it.
        /// </summary>
        public UserSC CurrUserObj { get; set; }
  
        #endregion PROPERTY DECLARATION

        #region CONSTRUCTOR

        public GroupMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion CONSTRUCTOR

        public ServiceResponse GetGroupMaster(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<GroupMasterSC> mGroupMasterSC = null;

            GroupMasterDAL vGroupMasterDAL = new GroupMasterDAL(CurrUserObj);
            vGroupMasterDAL.GetGroupMaster(vFirmNumber, delegate(DbDataReader vReader)
                               {
                                   var mColumns = ReaderHelper.GetColumnNames(vReader);
                                   mGroupMasterSC = FillGroupMasterSC(vReader);               
                               });
            // The container holds a single slot, which is null when the group set has no rows.
            vListContainer.AddCollection(new Object[] { mGroupMasterSC});
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        public string SaveGroupMaster(GroupMasterSC vGroupMasterSC, string vUact)
        {
            string output = string.Empty;

            GroupMasterDAL vGroupMasterDAL = new GroupMasterDAL(CurrUserObj);
            // The action code and the returned string pass through unchanged.
            output = vGroupMasterDAL.SaveGroupMaster(vGroupMasterSC, vUact);

            return output;
        }

        #region BLL METHODS

        /// <summary>
        /// Public, so other code can map any reader positioned on a set with these columns. Returns
        /// null for a set with no rows. Otherwise ToList reads every row of the current set,
        /// leaving the reader at the end of it.
        /// </summary>
        public static List<GroupMasterSC> FillGroupMasterSC(DbDataReader vDbDataReader)
        {
            List<GroupMasterSC> vOriginSourceSCs = null;
            if (!vDbDataReader.HasRows) return null;
            vOriginSourceSCs = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GroupMasterSC
            {
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CGROUPNAME = ReaderHelper.GetString(dr, "CGROUPNAME"),
                CGROUPADDRESS1 = ReaderHelper.GetString(dr, "CGROUPADDRESS1"),
                CGROUPADDRESS2 = ReaderHelper.GetString(dr, "CGROUPADDRESS2"),
                CGROUPADDRESS3 = ReaderHelper.GetString(dr, "CGROUPADDRESS3"),
                CGROUPCITY = ReaderHelper.GetString(dr, "CGROUPCITY"),
                CGROUPSTATE = ReaderHelper.GetString(dr, "CGROUPSTATE"),
                CGROUPCOUNTRY = ReaderHelper.GetString(dr, "CGROUPCOUNTRY"),
                CGROUPZIP = ReaderHelper.GetString(dr, "CGROUPZIP"),
                CGROUPPHONE1 = ReaderHelper.GetString(dr, "CGROUPPHONE1"),              
                CGROUPFAX = ReaderHelper.GetString(dr, "CGROUPFAX"),
                CGROUPEMAIL = ReaderHelper.GetString(dr, "CGROUPEMAIL"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
            }).ToList();
            return vOriginSourceSCs;
        }
  

        #endregion BLL METHODS   
    }
}
