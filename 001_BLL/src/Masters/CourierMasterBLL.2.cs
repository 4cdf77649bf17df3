/*
 * Reads and saves courier master records. GetSubFamilyDetails fetches courier rows through
 * CourierMasterDAL.GetCourierDetails, maps them with FillCourierDetailsSC, and serializes the list
 * directly without a ListContainer. SaveCourierDetails hands the record and the action code to the
 * DAL and returns the DAL's message. Every DAL instance is built from the user stored at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using DAL.Masters;
using DAL;
using System.Data;
using BelmeRa.Model;

namespace BLL.Masters
{
    public sealed class CourierMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public CourierMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// The list is serialized directly rather than in a ListContainer. It is null when the
        /// DAL's reader has no rows or the callback never runs.
        /// </summary>
        public ServiceResponse GetSubFamilyDetails()
        {
            List<CourierMasterSC> mCourierDetailsSC = null;
            CourierMasterDAL mDAL = null;
            ServiceResponse mServiceResponse = null;
            mDAL = new CourierMasterDAL(CurrUserObj);
            mDAL.GetCourierDetails((vReader) =>
            {
                mCourierDetailsSC = FillCourierDetailsSC(vReader);
            });
            mServiceResponse = BLLCompressor.Serialize(ref mCourierDetailsSC);
            return mServiceResponse;
        }

        /// <summary>
        /// Returns whatever message string the DAL produces; this method makes no check on the
        /// record or on vIUACT before passing them on.
        /// </summary>
        public string SaveCourierDetails(CourierMasterSC mCourierMasterSC,string vIUACT)
        {
            string strMsg = string.Empty;
            CourierMasterDAL mDAL = null;
            mDAL = new CourierMasterDAL(CurrUserObj);
            strMsg = mDAL.SaveCourierDetails(mCourierMasterSC, vIUACT);
            return strMsg;
        }

        /// <summary>
        /// Several properties take columns with different names: CPIN comes from CCOURIERZIP,
        /// CEMAIL from CCOURIEREMAIL, CCONTACT from CCOURIERCONTACTPERSONNAME and CDESIGNATION from
        /// CCOURIERCONTACTPERSONDESG. Renaming a column therefore means editing this map. Returns
        /// null when there are no rows.
        /// </summary>
        private static List<CourierMasterSC> FillCourierDetailsSC(DbDataReader vDbDataReader)
        {
            List<CourierMasterSC> mCourierDetailsSC = null;

            if (!vDbDataReader.HasRows) return null;
            mCourierDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new CourierMasterSC()
                                 {
                                     CCOURIERCODE = ReaderHelper.GetString(dr, "CCOURIERCODE"),
                                     CCOURIERNAME = ReaderHelper.GetString(dr, "CCOURIERNAME"),
                                     CCOURIERADDRESS1 = ReaderHelper.GetString(dr, "CCOURIERADDRESS1"),
                                     CCOURIERADDRESS2 = ReaderHelper.GetString(dr, "CCOURIERADDRESS2"),
                                     CCOURIERADDRESS3 = ReaderHelper.GetString(dr, "CCOURIERADDRESS3"),
                                     CCOURIERCOUNTRY = ReaderHelper.GetString(dr, "CCOURIERCOUNTRY"),
                                     CCOURIERSTATE = ReaderHelper.GetString(dr, "CCOURIERSTATE"),
                                     CCOURIERCITY = ReaderHelper.GetString(dr, "CCOURIERCITY"),
                                     CPIN = ReaderHelper.GetString(dr, "CCOURIERZIP"),
                                     CEMAIL = ReaderHelper.GetString(dr, "CCOURIEREMAIL"),
                                     CPHONE1 = ReaderHelper.GetString(dr, "CCOURIERPHONE1"),
                                     CPHONE2 = ReaderHelper.GetString(dr, "CCOURIERPHONE2"),
                                     CFAX = ReaderHelper.GetString(dr, "CCOURIERFAX"),
                                     CCONTACT = ReaderHelper.GetString(dr, "CCOURIERCONTACTPERSONNAME"),
                                     CDESIGNATION = ReaderHelper.GetString(dr, "CCOURIERCONTACTPERSONDESG")

                                 }).ToList();
            return mCourierDetailsSC;
        }

    }
    }
