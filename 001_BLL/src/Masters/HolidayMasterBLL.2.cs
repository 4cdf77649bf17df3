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
    public class HolidayMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// HolidayMaster Constructor
        /// </summary>
        /// <param name="vCurrUserObj">For Authentication<see cref="UserSC"/></param>
        public HolidayMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Get Holiday Master Details
        /// </summary>
        /// <param name="vNfirmnumber">For Firm Nunmber<see cref="int"/></param>
        /// <param name="vStartdate">To Get the Start Date<see cref="string"/></param>
        /// <param name="vEnddate">To Get the End Date<see cref="string"/></param>
        /// <param name="vOutSysDate">To Get the System Date MAke it Default<see cref="string"/></param>
        /// <returns>Holiday Master Details<see cref="ServiceResponse"/></returns>
        public ServiceResponse GetHolidayDetails(int vNfirmnumber, string vStartdate, string vEnddate, out string vOutSysDate)
        {
            ServiceResponse mResult = null;
            // Set before the call because an out parameter must be assigned on every path. The
            // data layer then overwrites it.
            vOutSysDate = null;
            ListContainer mListContainer = new ListContainer();
            HolidayMasterDAL mHolidayMasterDAL = new HolidayMasterDAL(CurrUserObj);
            mHolidayMasterDAL.GetHolidayDetails(vNfirmnumber, vStartdate, vEnddate, out vOutSysDate,
                delegate (DbDataReader vReader)
                {
                    string[] mColumns = vReader.GetColumnNames();
                    List<HolidayMasterSC> mHolidayMasterSC = FillHolidayMasterSC(vReader);
                    // Serialization happens inside the delegate. If the data layer never invokes
                    // it, the method returns null and not an empty response.
                    mListContainer.AddCollection(mHolidayMasterSC);
                    mResult = BLLCompressor.Serialize(ref mListContainer);
                });
            return mResult;
        }

        /// <summary>
        /// Save Holiday Masters
        /// </summary>
        /// <param name="vIUACT">To Make it Insert or Update<see cref="string"/></param>
        /// <param name="vHolidayMasterSC">Holiday<see cref="HolidayMasterSC"/></param>
        /// <returns>Message about Operations<see cref="string"/></returns>
        public string SaveHolidayDetails(string vIUACT, HolidayMasterSC vHolidayMasterSC)
        {
            string mResult = string.Empty;
            HolidayMasterDAL mHolidayMasterDAL = new HolidayMasterDAL(CurrUserObj);
            mResult = mHolidayMasterDAL.SaveHolidayDetails(vIUACT, vHolidayMasterSC);
            return mResult;
        }

        /// <summary>
        /// Fill Holiday Master
        /// </summary>
        /// <param name="vDbDataReader"><see cref="DbDataReader"/> database object</param>
        /// <returns>List of <see cref="HolidayMasterSC"/></returns>
        private static List<HolidayMasterSC> FillHolidayMasterSC(DbDataReader vDbDataReader)
        {
            List<HolidayMasterSC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new HolidayMasterSC
                     {
                         NDPID = dr.GetInt64("NDPID"),
                         NFIRMNUMBER = dr.GetInt16("NFIRMNUMBER"),
                         CHOLIDAYDESCRIPTION = dr.GetString("CHOLIDAYDESCRIPTION"),
                         COPERATOR = dr.GetString("COPERATOR"),
                         DHOLIDAYDATE = dr.GetDateTime("DHOLIDAYDATE"),
                         DLASTMODIFIEDDATE = dr.GetDateTime("DLASTMODIFIEDDATE"),
                     }).ToList();

            return mList;
        }
    }
}
