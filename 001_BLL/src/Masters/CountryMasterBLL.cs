/*
 * Fetches the full country list for a firm through the data layer and returns it as a compressed
 * response. The request is built as a help-list query with the AllCountryMaster search option and
 * no search text. The reader passed back is mapped row by row into CountryMasterSC.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Masters.View;
using DAL.Masters;
using DAL.DALBase;
using System.Data.Common;
using Model;
using Model.Authentication;
using BelmeRa.DAL.Masters;

namespace BLL.Masters
{
    public class CountryMasterBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public CountryMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        public ServiceResponse GetCountryMasater(int vFirmNumber, UserSC vUserSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();

            List<CountryMasterSC> mCountryMasterSC = null;

            HelpListParamSC vHelpListParamSC = null;

            vHelpListParamSC = new HelpListParamSC { FirmNumber = vFirmNumber, SearchOption = SearchType.AllCountryMaster };

            CountryMasterDAL vCountryMasterDAL = new CountryMasterDAL(CurrUserObj);

            // The DAL receives both the constructor's user and the vUserSC argument;
            // mCountryMasterSC stays null when the callback is not run or no rows come back.
            vCountryMasterDAL.GetCountryMasater(vHelpListParamSC, vUserSC, vReader => { string[] list = ReaderHelper.GetColumnNames(vReader); mCountryMasterSC = FillCountryMatserSC(vReader); });

            vListContainer.AddCollection(mCountryMasterSC);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        static List<CountryMasterSC> FillCountryMatserSC(DbDataReader vDbDataReader)
        {
            List<CountryMasterSC> lCountryMasterSC = null;

            // An empty reader yields null, not an empty list. Columns are read by their lowercase
            // names, and nisdcode is read as an integer, so an ISD code comes back as a plain
            // number such as 44 with no leading plus sign.
            if (vDbDataReader.HasRows == false) return null;

            lCountryMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new CountryMasterSC
                                {
                                    CCOUNTRYCODE = ReaderHelper.GetString(dr, "ccountrycode"),
                                    CCOUNTRYNAME = ReaderHelper.GetString(dr, "ccountryname"),
                                    NISDCODE  = ReaderHelper.GetInt32(dr, "nisdcode")
                                }).ToList();
            return lCountryMasterSC;
        }

        #endregion
    }
}
