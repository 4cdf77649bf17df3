/*
 * Reads and saves courier master records through CourierMasterDAL. GetSubFamilyDetails calls the
 * DAL's courier query, maps each row with FillCourierDetailsSC and serializes the bare list rather
 * than a ListContainer. SaveCourierDetails hands the model and action code to the DAL and returns
 * its string result. Every DAL object is built with the user given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Authentication;
using DAL.Masters;
using DAL;
using Model;
using System.Data.Common;
using Model.Masters;
using Model.Global;

namespace BLL.Masters
{
    public sealed class CourierMasterBLL 
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public CourierMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        public ServiceResponse GetSubFamilyDetails()
        {
            CourierMasterDAL vCourierMasterDAL;
            ServiceResponse vServiceResponse;
            List<CourierMasterSC> mCourierDetailsSC = null;


            vCourierMasterDAL = null;
            vServiceResponse = null;


            vCourierMasterDAL = new CourierMasterDAL(CurrUserObj);


            // If the callback does not run or the reader has no rows, mCourierDetailsSC stays null
            // and that null is what gets serialized.
            vCourierMasterDAL.GetCourierDetails(vReader => mCourierDetailsSC = FillCourierDetailsSC(vReader));

            vServiceResponse = BLLCompressor.Serialize(ref mCourierDetailsSC);

            return vServiceResponse;
        }

        /// <summary>
        /// Nothing is checked here; the record and vIUACT go to the DAL as received, and its reply
        /// is passed back unchanged.
        /// </summary>
        public string SaveCourierDetails(CourierMasterSC mCourierMasterSC, string vIUACT)
        {
            string vResponseResult = string.Empty;

            CourierMasterDAL vCourierMasterDAL = new CourierMasterDAL(CurrUserObj);

            vResponseResult = vCourierMasterDAL.SaveCourierDetails(mCourierMasterSC, vIUACT);

            return vResponseResult;
        }


        static List<CourierMasterSC> FillCourierDetailsSC(DbDataReader vDbDataReader)
        {
            List<CourierMasterSC> mCourierDetailsSC = null;

            if (vDbDataReader.HasRows == false) return null;

            // Several model fields take differently named columns. CPIN reads CCOURIERZIP and
            // CEMAIL reads CCOURIEREMAIL. The phone and fax fields read their CCOURIER-prefixed
            // columns, and CCONTACT and CDESIGNATION read the contact person name and designation
            // columns. Renaming a column in the query means changing the string here, not the
            // property.
            mCourierDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new CourierMasterSC
                                 {
                                     CCOURIERCODE = ReaderHelper.GetString(dr,"CCOURIERCODE"),
                                     CCOURIERNAME = ReaderHelper.GetString(dr, "CCOURIERNAME"),
                                     CCOURIERADDRESS1 = ReaderHelper.GetString(dr, "CCOURIERADDRESS1"),
                                     CCOURIERADDRESS2 = ReaderHelper.GetString(dr, "CCOURIERADDRESS2"),
                                     CCOURIERADDRESS3 = ReaderHelper.GetString(dr, "CCOURIERADDRESS3"),
                                     CCOURIERCOUNTRY = ReaderHelper.GetString(dr, "CCOURIERCOUNTRY"),
                                     CCOURIERSTATE = ReaderHelper.GetString(dr, "CCOURIERSTATE"),
                                     CCOURIERCITY = ReaderHelper.GetString(dr, "CCOURIERCITY"),
                                     CPIN =ReaderHelper.GetString(dr, "CCOURIERZIP"),
                                     CEMAIL =ReaderHelper.GetString(dr, "CCOURIEREMAIL"),
                                     CPHONE1 =ReaderHelper.GetString(dr, "CCOURIERPHONE1"),
                                     CPHONE2 =ReaderHelper.GetString(dr, "CCOURIERPHONE2"),
                                     CFAX =ReaderHelper.GetString(dr, "CCOURIERFAX"),
                                     CCONTACT =ReaderHelper.GetString(dr, "CCOURIERCONTACTPERSONNAME"),
                                     CDESIGNATION =ReaderHelper.GetString(dr, "CCOURIERCONTACTPERSONDESG")
                                 }).ToList();
            return mCourierDetailsSC;
        }

        #endregion
    }
}
