/*
 * Reads the country master list for a firm. GetCountryMasater builds a help-list parameter with
 * the CountryMaster search option, and CountryMasterDAL supplies a reader through a callback.
 * FillCountryMatserSC maps each row's country code, name and CISDCODE, and the resulting list goes
 * into a one-item ListContainer that BLLCompressor serializes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL.Masters;
using BelmeRa.Model.Masters.View;

namespace BLL.Masters
{
    public class CountryMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public CountryMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        public ServiceResponse GetCountryMasater(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer pCollection = new ListContainer();
            List<CountryMasterSC> mCountryMasterSC = null;
            HelpListParamSC mHelpListParam = null;

            // Only FirmNumber and SearchOption are set here; no help string is supplied.
            mHelpListParam = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = SearchType.CountryMaster };

            CountryMasterDAL mCountryMasterDAL = new CountryMasterDAL(CurrUserObj);
            // The mapping runs inside the callback, so the list stays null if the DAL never
            // invokes it.
            mCountryMasterDAL.GetCountryMasater(mHelpListParam, vUserSC, (vReader) =>
            {
                string[] colnames = ReaderHelper.GetColumnNames(vReader);
                mCountryMasterSC = FillCountryMatserSC(vReader);

            });
            pCollection.AddCollection(new object[] { mCountryMasterSC });
            mServiceResponse = BLLCompressor.Serialize(ref pCollection);
            return mServiceResponse;
        }

        /// <summary>
        /// Returns null, not an empty list, when the reader has no rows, so the container then
        /// holds a null entry.
        /// </summary>
        private static List<CountryMasterSC> FillCountryMatserSC(DbDataReader vDbDataReader)
        {
            List<CountryMasterSC> mCountryMasterSC = null;

            if (!vDbDataReader.HasRows) return null;
            mCountryMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                        select new CountryMasterSC()
                        {
                            CCOUNTRYCODE = ReaderHelper.GetString(dr, "ccountrycode"),
                            CCOUNTRYNAME = ReaderHelper.GetString(dr, "ccountryname"),
                            CISDCODE = ReaderHelper.GetString(dr, "CISDCODE"),
                        }).ToList();
            return mCountryMasterSC;
        }

    }
}
