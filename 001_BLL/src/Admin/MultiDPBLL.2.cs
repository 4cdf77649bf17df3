/*
 * Reads and saves multi-DP settings for a firm through MultiDPDAL. GetMultiDP maps the DAL's
 * reader into a plain list and returns it without serializing it, unlike the getters that wrap
 * results in a ServiceResponse. AddMultiDPSettings swaps the import file name for the one
 * UploadFileBLL.GenerateCSVFile returns and then saves the settings object.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class MultiDPBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public MultiDPBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Gets all MultiDPs
        /// </summary>
        public List<BelmeRa.Model.Admin.MultiDPSettingsSC> GetMultiDP(int infirmnumber)
        {
            List<BelmeRa.Model.Admin.MultiDPSettingsSC> mMultiDP = null;
            DAL.Admin.MultiDPDAL mMultiDPDAL = new DAL.Admin.MultiDPDAL(CurrUserObj);
            mMultiDPDAL.GetMultiDPSettings(infirmnumber, (vReader) =>
            {
                // If the callback never runs or the set has no rows, mMultiDP stays null and null
                // is returned.
                mMultiDP = FillMultiDPSettings(vReader);
            });
            return mMultiDP;
        }

        /// <summary>
        /// Saves the MultiDP settings
        /// </summary>
        /// <param name="mMultiDPSC"></param>
        public string AddMultiDPSettings(BelmeRa.Model.Admin.MultiDPSettingsSC mMultiDPSC)
        {
            string mResponse = string.Empty;
            DAL.Admin.MultiDPDAL mMultiDPDAL = new DAL.Admin.MultiDPDAL(CurrUserObj);
            // The generated file name is written back into the settings object before that object
            // is handed to the DAL.
            mMultiDPSC.ICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(mMultiDPSC.ICIMPORTFILENAME);

            mResponse = mMultiDPDAL.SaveMultiDPSettings(mMultiDPSC);
            return mResponse;
        }
        private static List<BelmeRa.Model.Admin.MultiDPSettingsSC> FillMultiDPSettings(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.MultiDPSettingsSC> response = null;
            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // Columns are read by their display names, spaces included, and all five values, the
            // firm number among them, are taken as strings.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.MultiDPSettingsSC
            {
                INFIRMNUMBER = dr.GetString("FIRMNUMBER"),
                DPID = dr.GetString("DP ID"),
                DPNAME = dr.GetString("DP Name"),
                MULTIPLEDP = dr.GetString("Multiple DP"),
                RESTRICT = dr.GetString("Restric for Multiple DP")
            }).ToList();

            return response;
        }
    }
}
