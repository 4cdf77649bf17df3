/*
 * Loads and saves POA verification and unverification through POAMasterVerifyUnverifyDAL, with the
 * window type choosing the mode. The details call reads POA rows, caption and value pairs, and
 * signatures from one reader with several result sets, and serializes all three together. The save
 * call converts the file name and passes a one-letter activity code to the DAL.
 */
namespace BLL.Masters
{
    using static DAL.DALBase;
    using DAL.Masters;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters.Client;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.Common;
    using BelmeRa.Model.Masters;

    public sealed class POAMasterVerifyUnverifyBLL
    {
        private UserSC CurrUserObj { get; set; }
        public POAMasterVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetPOAVerifyUnverifyDetails(int vFirmNumber, string vClientID, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            List<POASignatureSC> mPOASignatureSC = null;
            List<MasterPOASC> mMasterPOASC = null;
            List<POADetailsValuesSC> mPOADetailsValuesSC = null;
            POAMasterVerifyUnverifyDAL mPOAVerifyUnverifyDAL = new POAMasterVerifyUnverifyDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();
            // The fixed "N" and a mode code go to the DAL: "PV" for POAVerify and "PU" for every
            // other window type.
            mPOAVerifyUnverifyDAL.GetPOAVerifyUnverifyDetails(vFirmNumber, vClientID,"N", vWindowType == WindowType.POAVerify ? "PV" : "PU", (vReader) =>
            {
                // For window types other than POAVerify and POAUnverify nothing is read, so all
                // three lists reach the container as null.
                if (vWindowType == WindowType.POAVerify || vWindowType == WindowType.POAUnverify)
                {
                    mMasterPOASC = FillPOADetailsSC(vReader);
                    vReader.NextResult();

                    mPOADetailsValuesSC = FillPOADetailsValues(vReader);
                    vReader.NextResult();

                    // The third and fourth result sets are skipped without being read, and
                    // signatures come from the fifth.
                    vReader.NextResult();
                    vReader.NextResult();

                    mPOASignatureSC = BussinessLogic.FillPOASignatureSC(vReader);
                }
            });

            // The container receives signatures first, then POA rows, then detail values, which is
            // not the order in which they were read.
            mListContainer.AddCollection(mPOASignatureSC, mMasterPOASC, mPOADetailsValuesSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;

        }
        public string SavePOAVerifyUnverify(int vFirmNumber, WindowType vWindowType, string vFileName)
        {
            string mResult = string.Empty;
            string mActivityType = string.Empty;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            // "V" is used only for POAVerify; every other window type, including ones outside POA,
            // is saved as "U".
            if (vWindowType == WindowType.POAVerify) mActivityType = "V"; else mActivityType = "U";
            mResult = new POAMasterVerifyUnverifyDAL(CurrUserObj).SavePOAVerifyUnverifyDetails(vFirmNumber, mActivityType, vFileName);
            return mResult;
        }
        private List<POADetailsValuesSC> FillPOADetailsValues(DbDataReader vDbDataReader)
        {
            List<POADetailsValuesSC> mPOADetailsValuesSC = null;
            if (!vDbDataReader.HasRows) return null;
            mPOADetailsValuesSC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new POADetailsValuesSC()
            {
                CCAPTION = ReaderHelper.GetString(dr, "CCAPTION"),
                CCOLUMNVALUE = ReaderHelper.GetString(dr, "CCOLUMNVALUE"),
                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID")
            })).ToList();
            return mPOADetailsValuesSC;
        }
        private List<MasterPOASC> FillPOADetailsSC(DbDataReader vDbDataReader)
        {
            List<MasterPOASC> mMasterPOASC = null;
            string[] mColumns;
            if (!vDbDataReader.HasRows) return null;
            // The column list is taken only for CCHECKER, the one field read with TryGetString,
            // while the other three use plain getters.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mMasterPOASC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new MasterPOASC()
            {
                CPOAINTERNALREFID = ReaderHelper.GetString(dr, "CPOAINTERNALREFID"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns)

            })).ToList();
            return mMasterPOASC;
        }
    }
}
