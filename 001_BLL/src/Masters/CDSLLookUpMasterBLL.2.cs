/*
 * Loads CDSL lookup master rows for the screen's lookups. CDSLLookUpMasterDAL runs the query and
 * hands its reader to a callback, which turns the rows into CDSLLookUpMasterSC objects via
 * FillCDSLMasters. The list is then wrapped in a ListContainer and serialized by BLLCompressor
 * into the ServiceResponse that is returned.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.DAL.Masters;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public class CDSLLookUpMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public CDSLLookUpMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetCDSLMasters(CDSLLookUpMasterSC vCDSLLookUpMasterSC)
        {
            ServiceResponse MServiceResponse = null;
            ListContainer lst = new ListContainer();
            List<CDSLLookUpMasterSC> mCDSLLookUpMasterSC = null;

            CDSLLookUpMasterDAL MobjCDSLLookUpMasterDAL = new CDSLLookUpMasterDAL(CurrUserObj);
            // The reader is only read inside this callback. The list therefore stays null until
            // the callback runs, and it stays null for an empty result.
            MobjCDSLLookUpMasterDAL.GetCDSLMasters(vCDSLLookUpMasterSC, vReader =>
            {
                mCDSLLookUpMasterSC = FillCDSLMasters(vReader);
            });
            // A null list is added as it is, so an empty lookup reaches the caller as a null
            // collection.
            lst.AddCollection(mCDSLLookUpMasterSC);

            MServiceResponse = BLLCompressor.Serialize(ref lst);
            return MServiceResponse;
        }

        public static List<CDSLLookUpMasterSC> FillCDSLMasters(DbDataReader vDbDataReader)
        {
            List<CDSLLookUpMasterSC> LlstCDSLLookUpMasterSC = null;

            // An empty result gives null, not an empty list.
            if (!vDbDataReader.HasRows) return null;
            // Each reader record becomes one object whose two fields are read by column name
            // through ReaderHelper.
            LlstCDSLLookUpMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new CDSLLookUpMasterSC
                                        {
                                            CCDSLMASTER = ReaderHelper.GetString(dr, "CCDSLMASTER"),
                                            NOPTIONINDEX = ReaderHelper.GetInt32(dr, "NOPTIONINDEX"),
                                        }).ToList<CDSLLookUpMasterSC>();

          return LlstCDSLLookUpMasterSC;
        }
    }
}
