/*
 * Reads and saves per-user profile settings of a firm through ProfileSettingsDAL.
 * GetProfileSettings lets the DAL pass its reader to FillProfileSettingsSC and returns the
 * resulting list as it is. SaveProfileSettings passes the settings, firm number and action code to
 * the DAL and returns its reply string.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class ProfileSettingsBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ProfileSettingsBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Gets all profilesettings
        /// </summary>
        public List<BelmeRa.Model.Admin.ProfileSettingsSC> GetProfileSettings(int vFirmNumber)
        {
            List<BelmeRa.Model.Admin.ProfileSettingsSC> mProfileSettingsSC = null;
            DAL.Admin.ProfileSettingsDAL mProfileSettingsDAL = new DAL.Admin.ProfileSettingsDAL(CurrUserObj);
            // The result stays null when the callback is not invoked or the set is empty, so
            // callers have to handle null as well as a list.
            mProfileSettingsDAL.GetProfileSettings(vFirmNumber, (vReader) =>
            {
                mProfileSettingsSC = FillProfileSettingsSC(vReader);
            });
            return mProfileSettingsSC;
        }
        public string SaveProfileSettings(BelmeRa.Model.Admin.ProfileSettingsSC vProfileSettingsSC, int vINFIRMNUMBER, string vICUACT)
        {
            string response = string.Empty;
            DAL.Admin.ProfileSettingsDAL mProfileSettingsDAL = new DAL.Admin.ProfileSettingsDAL(CurrUserObj);
            response = mProfileSettingsDAL.SaveProfileSettings(vProfileSettingsSC, vINFIRMNUMBER, vICUACT);
            return response;
        }
        private static List<BelmeRa.Model.Admin.ProfileSettingsSC> FillProfileSettingsSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.ProfileSettingsSC> response = null;
            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;
            // Both sort orders are read as Int32, and the download directory and user id as
            // strings; one settings object per row, in reader order.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.ProfileSettingsSC()
            {
                NMASTERSORTING = dr.GetInt32("NMASTERSORTING"),
                NREPORTSORTING = dr.GetInt32("NREPORTSORTING"),
                CDOWNLOADDIRECTORY = dr.GetString("CDOWNLOADDIRECTORY"),
                CUSERID = dr.GetString("CUSERID")
            }).ToList();
            return response;
        }
    }
}
