/*
 * Stores and retrieves users' saved grid layouts through GridControlLayoutDAL, building each DAL
 * object with the user given to the constructor. Layouts are inserted or deleted by an action
 * code, loaded as raw bytes, or listed for a key. In that list, only the default layout has its
 * bytes filled in before the list is serialized for the service response. Adding a layout and
 * fetching one both also call UpdateDefaultLayoutConfig for that layout.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Model.Authentication;
using DAL;
using Model;
using System.Linq;

namespace BLL
{
    public sealed class GridControlLayoutBLL
    {
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// This is Constructor to Initialize CurrUSerObj
        /// </summary>
        /// <param name="vCurrUserObj">Current User Object</param>
        public GridControlLayoutBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// This method is used to Add/Edit/Delete the layout config
        /// </summary>
        /// <param name="vUserConfigSC">Layout config object</param>
        /// <param name="vUact">action</param>
        /// <returns>Error message</returns>
        public string OperateLayoutConfig(GridControlLayoutSC vUserConfigSC, string vUact)
        {
            string strResult = string.Empty;
            GridControlLayoutDAL gridControlLayoutDAL = null;

            gridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            if (vUact == "I")
            {
                gridControlLayoutDAL.AddUserLayoutConfig(vUserConfigSC);
                // After the insert, the same object is passed to UpdateDefaultLayoutConfig, so the
                // add always happens before that update.
                gridControlLayoutDAL.UpdateDefaultLayoutConfig(vUserConfigSC);
            }
            else if (vUact == "D")
            {
                gridControlLayoutDAL.DeleteUserLayoutConfig(vUserConfigSC);
            }

            return strResult;
        }
        /// <summary>
        /// This method is used to clear all the layout configs
        /// </summary>
        public void ClearAllDefaultLayoutConfig(string vKey)
        {
            GridControlLayoutDAL gridControlLayoutDAL = null;
            gridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            gridControlLayoutDAL.ClearAllDefaultLayoutConfig(vKey);
        }
        /// <summary>
        /// This method is used to retrieve the layout config
        /// </summary>
        /// <param name="vGridControlLayoutSC">Layout config object</param>
        /// <returns>Stream</returns>
        public byte[] GetUserLayoutConfig(GridControlLayoutSC vGridControlLayoutSC)
        {
            byte[] result = null;
            GridControlLayoutDAL gridControlLayoutDAL = null;

            gridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            result = gridControlLayoutDAL.GetLayoutConfigStream(vGridControlLayoutSC);
            // The bytes are read first, and then UpdateDefaultLayoutConfig runs for the same
            // layout, so every retrieval also goes through that update.
            gridControlLayoutDAL.UpdateDefaultLayoutConfig(vGridControlLayoutSC);

            return result;
        }
        /// <summary>
        /// This method is used to Load the default layout
        /// </summary>
        /// <param name="vKey">Key</param>
        /// <returns>Stream</returns>
        public byte[] LoadDefaultLayout(string vKey)
        {
            byte[] result = null;
            GridControlLayoutDAL gridControlLayoutDAL = null;

            gridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            result = gridControlLayoutDAL.LoadDefaultLayout(vKey);

            return result;
        }
        /// <summary>
        /// This method is used to Get the all layout config for the form
        /// </summary>
        /// <param name="vKey">Key</param>
        /// <returns>service response</returns>
        public ServiceResponse GetUserAllLayoutConfig(string vKey)
        {
            ServiceResponse result = null;
            List<GridControlLayoutSC> mGridControlLayoutSC = null;
            GridControlLayoutDAL gridControlLayoutDAL = null;
            byte[] defLayout = null;

            gridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);

            // The DAL calls this delegate with an open reader, and the list is built inside it
            // while the reader is still open. The list stays null when there are no rows.
            gridControlLayoutDAL.GetAllLayoutConfigDetails(vKey, delegate(DbDataReader vReader)
            {
                mGridControlLayoutSC = FillUserDefaultLayoutConfig(vReader);
            }
            );

            if (mGridControlLayoutSC != null)
            {
                var defaultConfig = (from s in mGridControlLayoutSC
                                     where s.ISDEFAULT == true
                                     select s).ToList();

                // Only the first layout flagged as default gets its bytes, through a second DAL
                // call. The other entries keep BVALUE unset, and a list with no default is sent
                // without any layout bytes.
                if (defaultConfig != null && defaultConfig.Count > 0)
                {
                    defLayout = gridControlLayoutDAL.GetLayoutConfigStream(defaultConfig.First());
                    defaultConfig.First().BVALUE = defLayout;
                }
            }

            // When no rows came back, the null list is serialized as it is.
            result = BLLCompressor.Serialize(ref mGridControlLayoutSC);
            return result;
        }
        /// <summary>
        /// This method is used to load the all layout config
        /// for key specified
        /// </summary>
        /// <param name="vDbDataReader">DataReader</param>
        /// <returns>List</returns>
        private static List<GridControlLayoutSC> FillUserDefaultLayoutConfig(DbDataReader vDbDataReader)
        {
            List<GridControlLayoutSC> mUserDefaultCollection = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Enumerating a DbDataReader yields DbDataRecord items, and ToList reads every row
            // immediately, which consumes the reader. A CDEFAULT value of Y marks the default; any
            // other value counts as false.
            mUserDefaultCollection = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new GridControlLayoutSC
                                      {
                                          ISDEFAULT = ReaderHelper.GetString(dr, "CDEFAULT") == "Y" ? true : false,
                                          NLAYOUTID = ReaderHelper.GetInt32(dr, "NLAYOUTID"),
                                          CLAYOUTDESCRIPTION = ReaderHelper.GetString(dr, "CLAYOUTDESCRIPTION"),
                                          CLAYOUTNAME = ReaderHelper.GetString(dr, "CLAYOUTNAME")
                                      }).ToList();

            return mUserDefaultCollection;
        }
    }
}
