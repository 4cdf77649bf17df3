/*
 * Fetches client account verification rows through ClientAccountVerifyDAL and returns them
 * serialized, and sends client code updates after both CSV file names are rewritten. The reader
 * callback fills one list that becomes the only item in the container.
 */
using System.Linq;
using System.Data.Common;
using DAL.Utilities;
using static DAL.DALBase;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System.Collections.Generic;

namespace BLL.Utilities
{
    public sealed class ClientAccountVerifyBLL
    {
        private UserSC CurrUserObj { get; set; }
        public ClientAccountVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// The result container always holds exactly one item, the verification list, which is null
        /// when the reader has no rows or the callback never runs.
        /// </summary>
        public ServiceResponse ClientAccountVerify(int vFirmNumber,string vLdFirmNumber,string vcDpId,string vcCurFinYear)
        {
            List<ClientAccountVerifySC> mClientAccountVerify = null;
            ListContainer mListCont = null;
            ServiceResponse mServRes = null;
            ClientAccountVerifyDAL mClientAccountVerifyDAL = null;
            mListCont = new ListContainer();
            mClientAccountVerifyDAL = new ClientAccountVerifyDAL(CurrUserObj);
            mClientAccountVerifyDAL.GetClientAccountVerify(vFirmNumber, vLdFirmNumber,vcDpId,vcCurFinYear, delegate (DbDataReader vReader)
            {
                mClientAccountVerify = FillClientAccountVerifyValues(vReader);
            });
            mListCont.AddCollection(new object[] { mClientAccountVerify });
            mServRes = BLLCompressor.Serialize(ref mListCont);
            return mServRes;
        }

        /// <summary>
        /// Both file names pass through UploadFileBLL.GenerateCSVFile before the DAL call, so the
        /// DAL gets the generated names; the DAL's string result is returned without serialization.
        /// </summary>
        public string UpdateLdClientCode(int vFirmNumber, string vUact, string vFileDirectory, string vFileName, string vChangeCode, string vcCurFinYear, string vLDCLoseFileName)
        {
            string vResultOut = string.Empty;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            vLDCLoseFileName = UploadFileBLL.GenerateCSVFile(vLDCLoseFileName);
            vResultOut = new ClientAccountVerifyDAL(CurrUserObj).UpdateLdClientCode(vFirmNumber, vUact, vFileDirectory, vFileName, vChangeCode, vcCurFinYear,vLDCLoseFileName);
            return vResultOut;
        }
        /// <summary>
        /// Each row becomes one ClientAccountVerifySC; column names are matched as written, so
        /// cldfirmnumber fills cldFirmNumber and CCDSLLDCLIENTCODE fills ccdslldclientcode. An
        /// empty set gives null, not an empty list.
        /// </summary>
        private static List<ClientAccountVerifySC> FillClientAccountVerifyValues(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                List<ClientAccountVerifySC> mListSC = null;
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new ClientAccountVerifySC()
                           {
                               cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                               cclientname = ReaderHelper.GetString(dr, "cclientname"),
                               cldFirmNumber = ReaderHelper.GetString(dr, "cldfirmnumber"),
                               ccdslldclientcode = ReaderHelper.GetString(dr, "CCDSLLDCLIENTCODE"),
                               cldclientcode = ReaderHelper.GetString(dr, "cldclientcode"),
                               cldclientname = ReaderHelper.GetString(dr, "cldclientname"),
                               cstatus = ReaderHelper.GetString(dr, "cstatus"),
                               cldactive = ReaderHelper.GetString(dr, "cldactive")
                           }).ToList<ClientAccountVerifySC>();
                return mListSC;
            }
        }
    }
}
