/*
 * Reads and saves a firm's profile settings through ProfileSettingsDAL, using the session user
 * from the constructor. GetProfileSettings lets the DAL call back with a reader and returns the
 * typed list built from it, without serialization. SaveProfileSettings forwards the settings, the
 * firm number and the action code to the DAL and returns its result string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Admin;
using Model.Admin;
using System.Data.Common;
using Model;
using DAL.DALBase;

namespace BLL.Admin
{
    public sealed class ProfileSettingsBLL
    {
        #region Properties

        Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion Properties

        #region Constructors

        public ProfileSettingsBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        #region Get Profile Settings

        public List<ProfileSettingsSC> GetProfileSettings(int vFirmNumber)
        {
            ProfileSettingsDAL BranchLocalDALobj = null;

            List<ProfileSettingsSC> mProfileSettingsSC = null; 
            BranchLocalDALobj = new ProfileSettingsDAL(CurrUserObj);
            // The result is captured from the callback into a local variable, so the method
            // returns null when the reader has no rows.
            BranchLocalDALobj.GetProfileSettings(vFirmNumber, ((vReader) =>
            {
                mProfileSettingsSC = FillProfileSettingsSC(vReader);
            }));
          
            return mProfileSettingsSC;
        }

        
        public string SaveProfileSettings(ProfileSettingsSC vProfileSettingsSC, int vINFIRMNUMBER, string vICUACT)
        {
            string vResult = string.Empty;
            ProfileSettingsDAL LocalDALobj =new ProfileSettingsDAL(CurrUserObj);
      
            // vICUACT is passed through unchanged; whichever action it names is carried out by the
            // DAL.
            vResult = LocalDALobj.SaveProfileSettings(vProfileSettingsSC, vINFIRMNUMBER, vICUACT);
            return vResult;
        }
        #endregion Get Profile Settings

        #region Fill Method
        private static List<ProfileSettingsSC> FillProfileSettingsSC(DbDataReader vDbDataReader)
        {

            List<ProfileSettingsSC> vProfileSettingsSC = null;

            if (!vDbDataReader.HasRows) return null;

            vProfileSettingsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new ProfileSettingsSC
                                {
                                    // Each row gives one settings entry: the two sorting values
                                    // are read as integers, and the download directory and user id
                                    // as text.
                                    NMASTERSORTING = ReaderHelper.GetInt32(dr, "NMASTERSORTING"),
                                    NREPORTSORTING = ReaderHelper.GetInt32(dr, "NREPORTSORTING"),
                                    CDOWNLOADDIRECTORY = ReaderHelper.GetString(dr, "CDOWNLOADDIRECTORY"),
                                    CUSERID = ReaderHelper.GetString(dr, "CUSERID"),
                                }).ToList();

            return vProfileSettingsSC;
        }
        #endregion Fill Method

    }
}
