/*
 * Loads the lookup rows for master screens. The data-access call hands its reader to a callback,
 * which maps each row to a master name and option index. The resulting list is wrapped in a
 * ListContainer and serialized into a compact ServiceResponse.
 */
using System.Collections.Generic;
using BelmeRa.DAL.DALBase;

using Model.Masters;
using Model;
using Model.CommonControls;
using System.Data.Common;
using BelmeRa.DAL.Masters;
using System.Linq;
using Model.Authentication;

namespace BLL.Masters
{
    public class CDSLLookUpMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public CDSLLookUpMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetCDSLMasters(CDSLLookUpMasterSC vCDSLLookUpMasterSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<CDSLLookUpMasterSC> mCDSLLookUpMasterSC = null;
            CDSLLookUpMasterDAL mCDSLLookUpMasterDAL = new CDSLLookUpMasterDAL(CurrUserObj);
            mCDSLLookUpMasterDAL.GetCDSLMasters(vCDSLLookUpMasterSC, x =>
            {
                mCDSLLookUpMasterSC = FillCDSLMasters(x);
            });
            // The list stays null when the reader had no rows, so a null collection is what gets
            // added and serialized.
            mListContainer.AddCollection(mCDSLLookUpMasterSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public static List<CDSLLookUpMasterSC> FillCDSLMasters(DbDataReader vDbDataReader)
        {
            List<CDSLLookUpMasterSC> mCDSLLookUpMasterSC = null;
            // An empty result yields null rather than an empty list, so callers must handle null.
            if (!vDbDataReader.HasRows) return null;
            // ToList reads every row at once, inside the callback, instead of deferring
            // enumeration until after the reader is handed back.
            mCDSLLookUpMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CDSLLookUpMasterSC
            {
                CCDSLMASTER = ReaderHelper.GetString(dr, "CCDSLMASTER"),
                NOPTIONINDEX = ReaderHelper.GetInt32(dr, "NOPTIONINDEX"),
            }).ToList();
            return mCDSLLookUpMasterSC;

        }
    }
}
