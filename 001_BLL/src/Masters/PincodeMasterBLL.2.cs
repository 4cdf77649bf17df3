/*
 * Fetches the whole pincode master through PincodeMasterDAL with no filter and returns it as a
 * serialized ListContainer holding one list.
 */
namespace BLL.Masters
{
    using static DAL.DALBase;
    using BelmeRa.DAL.Masters;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;

    public class PincodeMasterBLL
    {
        private UserSC CurrUserObj { get; set; }
        public PincodeMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetPincodeMaster()
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<PincodeMasterSC> mPincodeMasterSC = null;
            PincodeMasterDAL mPincodeMasterDAL = new PincodeMasterDAL(CurrUserObj);
            // mPincodeMasterSC is set only in this callback, so the container gets null if the
            // reader has no rows or the callback is never called.
            mPincodeMasterDAL.GetPincodeMaster((vReader) =>
            {
                string[] mColumnsInReader = ReaderHelper.GetColumnNames(vReader);
                mPincodeMasterSC = FillPincodeMasterSC(vReader);
            });
            mListContainer.AddCollection(mPincodeMasterSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        private static List<PincodeMasterSC> FillPincodeMasterSC(DbDataReader vDbDataReader)
        {
            List<PincodeMasterSC> mPincodeMasterSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Each row becomes one PincodeMasterSC with pincode, district code and name, state,
            // status and the integer NDCSEQNO. A reader without rows returns null instead of an
            // empty list.
            mPincodeMasterSC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new PincodeMasterSC()
            {
                CPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                CDISTRICTCODE = ReaderHelper.GetString(dr, "CDISTRICTCODE"),
                CDISTRICTNAME = ReaderHelper.GetString(dr, "CDISTRICTNAME"),
                CSTATENAME = ReaderHelper.GetString(dr, "CSTATENAME"),
                CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                NDCSEQNO = ReaderHelper.GetInt32(dr, "NDCSEQNO")
            })).ToList();
            return mPincodeMasterSC;
        }
    }
}
