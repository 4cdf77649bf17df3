/*
 * Reads and saves a firm's holiday calendar on top of HolidayMasterDAL. A read passes the firm
 * number and a date range to the DAL, which also returns a system date through an out parameter.
 * The DAL hands back a reader through a callback, and inside that callback the rows are mapped
 * into HolidayMasterSC objects, wrapped in a ListContainer and serialized. A save passes an action
 * code and one HolidayMasterSC to the DAL and returns its string result unchanged. Each call
 * builds a new DAL object from the user set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using DAL;
using DAL.DALBase;
using DAL.Masters;
using Model.Masters;
using Model.Authentication;
namespace BLL.Masters
{
    /// <summary>
    /// The Class HolidayMasterBLL.
    /// </summary>
    public class HolidayMasterBLL
    {
        /// <summary>
        /// Set once by the constructor and given to every HolidayMasterDAL created here, so a null
        /// user reaches the DAL unchanged.
        /// </summary>
        UserSC CurrUserObj { get; set; } // Current User

        /// <summary>
        /// Initializes a new instance of the <see cref="HolidayMasterBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user obj.</param>
        public HolidayMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// BLL : Get Holiday Details.
        /// </summary>
        /// <param name="vNfirmnumber">The vnfirmnumber.</param>
        /// <param name="vStartdate">The v startdate.</param>
        /// <param name="vEnddate">The v enddate.</param>
        /// <returns>Service Response</returns>
        public ServiceResponse GetHolidayDetails(int vNfirmnumber, string vStartdate, string vEnddate, out string vOutSysDate)
        {
            // This is assigned only inside the callback, so if the DAL never invokes it, the
            // method returns null and callers must allow for that.
            ServiceResponse vServiceResponse = null;
            ListContainer vListConatiner = new ListContainer();
            // An out parameter must be assigned on every path before the method returns; the DAL
            // call below supplies the real value.
            vOutSysDate = null;
            HolidayMasterDAL vDAL = new HolidayMasterDAL(CurrUserObj);
            // The reader is only available inside this callback, so the mapping and the
            // serialization both have to happen here rather than after the call.
            vDAL.GetHolidayDetails(vNfirmnumber, vStartdate, vEnddate, out vOutSysDate, (vReader) =>
            {
                string[] vColNames = ReaderHelper.GetColumnNames(vReader);
                // This is null when the reader has no rows, and that null is added to the
                // container as it is.
                List<HolidayMasterSC> vHolidayMasterSC = FillHolidayMasterSC(vReader);
                vListConatiner.AddCollection(vHolidayMasterSC);
                vServiceResponse = BLLCompressor.Serialize(ref vListConatiner);
            });

            return vServiceResponse;
        }


        /// <summary>
        ///  Save holiday Details.
        /// </summary>
        /// <param name="vIUACT">The v IUACT.</param>
        /// <param name="vHolidayMasterSC">The v holiday master sc.</param>
        /// <returns>System.String.</returns>
        public string SaveHolidayDetails(string vIUACT, HolidayMasterSC vHolidayMasterSC)
        {
            string vResult = string.Empty;
            HolidayMasterDAL vDAL = new HolidayMasterDAL(CurrUserObj);
            // The action code and the model are passed through without checks, so any validation
            // of them is left to the DAL.
            vResult = vDAL.SaveHolidayDetails(vIUACT, vHolidayMasterSC);
            return vResult;
        }


        #region Fill function

        /// <summary>
        /// Fills the HolidayMasterSC List
        /// </summary>
        /// <param name="vDbDataReader">The DbDataReader </param>
        /// <returns></returns>
        private static List<HolidayMasterSC> FillHolidayMasterSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<HolidayMasterSC> vHolidayMasterSC = null;
            // An empty result gives null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;

            // Casting the reader walks its rows forward once, and ToList runs the query at once,
            // so the list is complete before the callback returns.
            vHolidayMasterSC = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                select new HolidayMasterSC
                                {
                                    // Each string must match a column name in the DAL's result
                                    // set.
                                    NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                    NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                                    CHOLIDAYDESCRIPTION = ReaderHelper.GetString(dr, "CHOLIDAYDESCRIPTION"),
                                    COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                                    DHOLIDAYDATE = ReaderHelper.GetDateTime(dr, "DHOLIDAYDATE"),
                                    DLASTMODIFIEDDATE = ReaderHelper.GetDateTime(dr, "DLASTMODIFIEDDATE")
                                }).ToList();
            return vHolidayMasterSC;
        }

        #endregion Fill function


    }

}
