/*
 * Manages a user's saved grid layouts by delegating each call to a new GridControlLayoutDAL built
 * with CurrUserObj. Layouts travel as byte arrays. Saving a layout and fetching one both call
 * UpdateDefaultLayoutConfig after their main DAL call. Listing reads every layout's metadata,
 * loads bytes only for the first entry flagged as default, and returns the list compressed through
 * BLLCompressor.
 */
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL
{
    public sealed class GridControlLayoutBLL
    {
        #region Private Properties
        /// <summary>
        /// Gets or sets the curr user obj.
        /// </summary>
        /// <value>
        /// The curr user obj.
        /// </value>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GridControlLayoutBLL" /> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user obj.</param>
        public GridControlLayoutBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Non Queryable methods
        /// <summary>
        /// Operates the layout configuration.
        /// </summary>
        /// <param name="vUserConfigSC">The v user configuration sc.</param>
        /// <param name="vUact">The v uact.</param>
        /// <returns></returns>
        public string OperateLayoutConfig(GridControlLayoutSC vUserConfigSC, string vUact)
        {
            string lFilePath = string.Empty;
            GridControlLayoutDAL lGridControlLayoutDAL = null;

            lGridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            // "I" adds the layout and then runs UpdateDefaultLayoutConfig for it, "D" deletes it,
            // and any other action code does nothing; in every case the method returns an empty
            // string.
            if (vUact == "I")
            {
                lGridControlLayoutDAL.AddUserLayoutConfig(vUserConfigSC);
                lGridControlLayoutDAL.UpdateDefaultLayoutConfig(vUserConfigSC);
            }
            else if (vUact == "D")
            {
                lGridControlLayoutDAL.DeleteUserLayoutConfig(vUserConfigSC);
            }
            return lFilePath;            
        }
        /// <summary>
        /// Passes vKey straight to the DAL's ClearAllDefaultLayoutConfig without any check here.
        /// </summary>
        public void ClearAllDefaultLayoutConfig(string vKey )
        {
            GridControlLayoutDAL lGridControlLayoutDAL = null;

            lGridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            lGridControlLayoutDAL.ClearAllDefaultLayoutConfig(vKey );
        }
        /// <summary>
        /// Gets the user layout configuration.
        /// </summary>
        /// <returns></returns>
        public byte[] GetUserLayoutConfig(GridControlLayoutSC vGridControlLayoutSC)
        {
            byte[] lLayoutStream = null;
            GridControlLayoutDAL lGridControlLayoutDAL = null;

            lGridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            lLayoutStream = lGridControlLayoutDAL.GetLayoutConfigStream(vGridControlLayoutSC);
            // UpdateDefaultLayoutConfig runs only after the stream has been read, and for the same
            // vGridControlLayoutSC.
            lGridControlLayoutDAL.UpdateDefaultLayoutConfig(vGridControlLayoutSC);
            return lLayoutStream;
        }
        /// <summary>
        /// Loads the default layout.
        /// </summary>
        /// <returns></returns>
        public byte[] LoadDefaultLayout(string vKey)
        {
            byte[] lLayoutStream = null;
            GridControlLayoutDAL lGridControlLayoutDAL = null;

            lGridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            // Returns whatever the DAL produces for vKey, with no further processing.
            lLayoutStream = lGridControlLayoutDAL.LoadDefaultLayout(vKey);
            return lLayoutStream;
        }
        /// <summary>
        /// Gets the user all layout configuration.
        /// </summary>
        /// <param name="vKey">The v key.</param>
        /// <returns></returns>
        public ServiceResponse GetUserAllLayoutConfig(string vKey)
        {
            ServiceResponse lDecompressedResponse = null;
            List<GridControlLayoutSC> mGridControlLayoutSC = null;
            GridControlLayoutDAL lGridControlLayoutDAL = null;
            byte[] lLayoutStream = null;

            lGridControlLayoutDAL = new GridControlLayoutDAL(CurrUserObj);
            // The callback builds the list while the DAL holds the reader; mGridControlLayoutSC
            // stays null when the query returns no rows.
            lGridControlLayoutDAL.GetAllLayoutConfigDetails(vKey, vReader =>
            {
                mGridControlLayoutSC = FillUserDefaultLayoutConfig(vReader);
            });
            if (mGridControlLayoutSC != null)
            {
                // Only the first entry flagged as default gets its layout bytes loaded into
                // BVALUE; every other entry is sent without bytes.
                List<GridControlLayoutSC> lsmGridControlLayoutSC = mGridControlLayoutSC.Where(x => x.ISDEFAULT == true).ToList();
                if (lsmGridControlLayoutSC != null && lsmGridControlLayoutSC.Count > 0)
                {
                    lLayoutStream = lGridControlLayoutDAL.GetLayoutConfigStream(lsmGridControlLayoutSC.First());
                    lsmGridControlLayoutSC.First().BVALUE = lLayoutStream;
                }
            }
            // When no rows were found, the null list itself is passed to the serializer.
            lDecompressedResponse = BLLCompressor.Serialize(ref mGridControlLayoutSC);
            return lDecompressedResponse;
        }
        #endregion 
        private static List<GridControlLayoutSC> FillUserDefaultLayoutConfig(DbDataReader vDbDataReader)
        {
            List<GridControlLayoutSC> lGridControlLayoutSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            // CDEFAULT "Y" maps to true and any other value to false; BVALUE is not read here, so
            // each entry starts without layout bytes.
            lGridControlLayoutSC = vDbDataReader.Cast<DbDataRecord>().Select
                (
                  dr => new GridControlLayoutSC
                  {
                      ISDEFAULT = ReaderHelper.GetString(dr, "CDEFAULT") == "Y" ? true : false,
                      NLAYOUTID = ReaderHelper.GetInt32(dr, "NLAYOUTID"),
                      CLAYOUTDESCRIPTION = ReaderHelper.GetString(dr, "CLAYOUTDESCRIPTION"),
                      CLAYOUTNAME = ReaderHelper.GetString(dr, "CLAYOUTNAME"),
                  }).ToList();
            return lGridControlLayoutSC;
        }
        
    }
}
