/*
 * Reads and saves multiple-DP settings for a firm through MultiDPDAL, using the session user from
 * the constructor. GetMultiDP returns the typed list built from the DAL's reader directly, without
 * wrapping or serializing it. AddMultiDPSettings rewrites the import file name on the given
 * settings object with the result of GenerateCSVFile before the DAL saves it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Admin;
using Model.Admin;
using System.Data.Common;
using Model;

namespace BLL.Admin
{
    public sealed class MultiDPBLL
    {
        #region Properties

        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion Properties

        #region Constructors

        public MultiDPBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        #region Get Multi DP Settings

        public List<MultiDPSettingsSC> GetMultiDP(int infirmnumber)
        {
            List<MultiDPSettingsSC> mMultiDP = null;
            MultiDPDAL DALObj = null;
            DALObj = new MultiDPDAL(CurrUserObj);
            // The list is assigned inside the callback and is null when the reader has no rows.
            DALObj.GetMultiDPSettings(infirmnumber, ((vReader) =>
            {
                mMultiDP = FillMultiDPSettings(vReader);
            }));
            return mMultiDP;
        }

        #endregion Get Multi DP Settings

        #region Add Multi DP Settings

        public string AddMultiDPSettings(MultiDPSettingsSC mMultiDPSC)
        {
            string vResult = string.Empty;
            MultiDPDAL LocalDAL = new MultiDPDAL(CurrUserObj);
            // This changes the caller's object, so after the call its ICIMPORTFILENAME holds the
            // generated name.
            mMultiDPSC.ICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(mMultiDPSC.ICIMPORTFILENAME);
            vResult = LocalDAL.SaveMultiDPSettings(mMultiDPSC);
            return vResult;
        }

        #endregion Add Multi DP Settings

        #region Fill Method
        private static List<MultiDPSettingsSC> FillMultiDPSettings(DbDataReader vDbDataReader)
        {

            List<MultiDPSettingsSC> mMultiDPSettingsSC = null;

            if (!vDbDataReader.HasRows) return null;

            mMultiDPSettingsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new MultiDPSettingsSC
                                {
                                    // The column names here contain spaces and are looked up by
                                    // these exact strings. The firm number is read as text into
                                    // INFIRMNUMBER.
                                    INFIRMNUMBER = ReaderHelper.GetString(dr, "FIRMNUMBER"),
                                    DPID = ReaderHelper.GetString(dr, "DP ID"),
                                    DPNAME = ReaderHelper.GetString(dr, "DP Name"),
                                    MULTIPLEDP = ReaderHelper.GetString(dr, "Multiple DP"),
                                    RESTRICT = ReaderHelper.GetString(dr, "Restric for Multiple DP"),
                                }).ToList();

            return mMultiDPSettingsSC;
        }
        #endregion Fill Method

    }
}
