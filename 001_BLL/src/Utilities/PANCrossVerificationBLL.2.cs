/*
 * Fetches client PAN data for a firm and an LD firm number through PANCrossVerificationDAL. Each
 * row of the reader's first result set becomes a PANCrossVerificationSC, and the list is
 * serialized into a ServiceResponse. The user stored by the constructor is handed to the DAL.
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
    public sealed class PANCrossVerificationBLL
    {
        UserSC CurrUserObj { get; set; }
        public PANCrossVerificationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse getPANCrossVerification(int vFirmNumber, string vLDFirmNumber)
        {
            List<PANCrossVerificationSC> mPANCrossVerificationSC = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mServiceResponse = null;
            PANCrossVerificationDAL PanCrossdal = new PANCrossVerificationDAL(CurrUserObj);
            // The list is used straight after this call, so it is filled only if the DAL runs the
            // delegate before returning. After the first result set is mapped, the reader moves to
            // the next one.
            PanCrossdal.GetPANCrossVerification(vFirmNumber, vLDFirmNumber, delegate (DbDataReader vReader)
            {
                mPANCrossVerificationSC = FillPANCrossVerification(vReader);
                vReader.NextResult();
            });
            mListContainer.AddCollection(mPANCrossVerificationSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        private static List<PANCrossVerificationSC> FillPANCrossVerification(DbDataReader vReader)
        {
            // No rows gives null, which is added to the container as it is.
            if (!vReader.HasRows)
                return null;
            List<PANCrossVerificationSC> mlistPANVerified = null;
            mlistPANVerified = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                                select new PANCrossVerificationSC
                                {
                                    // Each object holds two PAN values side by side: PANNUMBER
                                    // from citpannumber and LDPANNUMBER from pangir. It also holds
                                    // the BO ID, the name and the LD client code from
                                    // cldclientcode. No comparison is made here.
                                    CLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                    CLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                    PANNUMBER = ReaderHelper.GetString(dr, "citpannumber"),
                                    LDCLIENTCODE = ReaderHelper.GetString(dr, "cldclientcode"),
                                    LDPANNUMBER = ReaderHelper.GetString(dr, "pangir")

                                }).ToList();
            return mlistPANVerified;
        }
    }
}
