/*
 * Reads client records for a firm, an LD firm number, a DP ID and a financial year through
 * LDIDMismatchedDAL. Each row of the reader's first result set becomes an LDIDMismatchedSC, and
 * the list is serialized into a ServiceResponse. The user stored by the constructor is passed to
 * the DAL.
 */
using static DAL.DALBase;
using DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.Utilities
{
    public sealed class LDIDMismatchedBLL
    {
        UserSC CurrUserObj { get; set; }
        public LDIDMismatchedBLL(UserSC vCurrObj)
        {
            CurrUserObj = vCurrObj;
        }
        public ServiceResponse getIDMatched(int vFirmNumber, string vLDFirmNumber,string vDPID,int vFinancialYear)
        {
            List<LDIDMismatchedSC> mlistIDMismatched = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mServiceResponse = null;
            LDIDMismatchedDAL IDMismatchedDal = new LDIDMismatchedDAL(CurrUserObj);
            // The list is used as soon as the call returns, so this depends on the DAL invoking
            // the callback during the call. Once the first result set is mapped, the reader moves
            // to the next one.
            IDMismatchedDal.GetIDMismatched(vFirmNumber, vLDFirmNumber,vDPID,vFinancialYear,delegate (DbDataReader vReader)
            {
                mlistIDMismatched = FillIDMismatched(vReader);
                vReader.NextResult();
            });
            mListContainer.AddCollection(mlistIDMismatched);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        private static List<LDIDMismatchedSC> FillIDMismatched(DbDataReader vDbDataReader)
        {
            // With no rows the method returns null, and getIDMatched adds that null to the
            // container.
            if (!vDbDataReader.HasRows)
                return null;
            List<LDIDMismatchedSC> mlistIDMatched = null;
            mlistIDMatched = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new LDIDMismatchedSC
                              {
                                  // Two properties take differently named columns: cclientcode
                                  // comes from cldclientcode and cinternalcode from code. Every
                                  // other property reads the column with its own name, as a
                                  // string.
                                  cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                                  cclientname = ReaderHelper.GetString(dr, "cclientname"),
                                  cpoaid = ReaderHelper.GetString(dr, "cpoaid"),
                                  cpoastatusdesc = ReaderHelper.GetString(dr, "cpoastatusdesc"),
                                  cclientcode = ReaderHelper.GetString(dr, "cldclientcode"),
                                  cinternalcode = ReaderHelper.GetString(dr, "code")

                              }).ToList();
            return mlistIDMatched;
        }
    }
}
