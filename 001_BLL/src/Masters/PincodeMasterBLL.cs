/*
 * Lists postal codes. PincodeMasterDAL runs the query for the user given to the constructor and
 * calls back with a reader, and FillPincodeMasterSC turns the rows into PincodeMasterSC objects.
 * The list, or null when there are no rows, is placed in a ListContainer and serialized by
 * BLLCompressor into a ServiceResponse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Data.Common;
using DAL.DALBase;
using BelmeRa.DAL.Masters;
using Model.Masters;
using Model.Authentication;

namespace BLL.Masters
{
    public class PincodeMasterBLL
    {
        #region Variable Declaration

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor
        public PincodeMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion
        #region Method Declaration

        public ServiceResponse GetPincodeMaster()
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<PincodeMasterSC> mPincodeMasterSC = null;
            PincodeMasterDAL mPincodeMasterDAL = new PincodeMasterDAL(CurrUserObj);
            // The query takes no filter, so every row the DAL returns ends up in the response.
            mPincodeMasterDAL.GetPincodeMaster(delegate (DbDataReader vReader)
            {
                string[] mColumn = ReaderHelper.GetColumnNames(vReader);
                mPincodeMasterSC = FillPincodeMasterSC(vReader);
            });
            mListContainer.AddCollection(new object[] { mPincodeMasterSC });
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        private static List<Model.Masters.PincodeMasterSC
            > FillPincodeMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.PincodeMasterSC> a = null;
            // No rows gives null rather than an empty list, so the container then receives a null
            // entry.
            if (!vDbDataReader.HasRows) { return null; }
            // ToList reads the rows to the end of the current result inside the callback; NDCSEQNO
            // is the one integer column.
            a = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new PincodeMasterSC
                 {
                     CPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                     CDISTRICTCODE = ReaderHelper.GetString(dr, "CDISTRICTCODE"),
                     CDISTRICTNAME = ReaderHelper.GetString(dr, "CDISTRICTNAME"),
                     CSTATENAME = ReaderHelper.GetString(dr, "CSTATENAME"),
                     CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                     NDCSEQNO = ReaderHelper.GetInt32(dr, "NDCSEQNO")


                 }).ToList();
            return a;
        }
        #endregion
    }
}
