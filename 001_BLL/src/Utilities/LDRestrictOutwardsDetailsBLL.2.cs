/*
 * Lists restrict-outward client details for a firm through LDRestrictOutwardsDetailsDAL, and saves
 * such details. Reading maps the first result set of a DbDataReader into
 * LDRestrictOutwardsDetailsSC objects, which are serialized into a ServiceResponse. Saving first
 * calls UploadFileBLL.GenerateCSVFile with the given file name, then hands that call's output to
 * the DAL together with the firm number, UACT value and directory.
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
    public sealed class LDRestrictOutwardsDetailsBLL
    {
        UserSC CurrUserObj { get; set; }
        public LDRestrictOutwardsDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse getRestrictOutwardDetails(int vFirmNumber)
        {
            List <LDRestrictOutwardsDetailsSC> mLDRestrictOutwardsDetailsSC = null;
            LDRestrictOutwardsDetailsDAL LDRodDAL = new LDRestrictOutwardsDetailsDAL(CurrUserObj);
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            // The list is set only if the DAL invokes this callback before returning. After
            // mapping, the reader moves to its next result set.
            LDRodDAL.GetRestrictOutwardDetails(vFirmNumber,delegate (DbDataReader vReader)
            {
                mLDRestrictOutwardsDetailsSC = FillRestrictOutwardsDetailsSC(vReader);
                vReader.NextResult();
            });
            mListContainer.AddCollection(mLDRestrictOutwardsDetailsSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveRestrictOutwardDetails(int vFirmNumber, string vICUACT, string vICFileDirectory,string vICImportantFileName)
        {
            string result = string.Empty;
            // Result, with a capital R, holds what GenerateCSVFile returns for the given file
            // name. That value, not the file name itself, goes to the DAL as the last argument.
            // The lower-case result holds the DAL's reply.
            string Result = UploadFileBLL.GenerateCSVFile(vICImportantFileName);
            LDRestrictOutwardsDetailsDAL RodDal = new LDRestrictOutwardsDetailsDAL(CurrUserObj);
            result = RodDal.SaveRestrictOutwardDetails(vFirmNumber,vICUACT,vICFileDirectory,Result);
            return result;
        }

        private static List<LDRestrictOutwardsDetailsSC> FillRestrictOutwardsDetailsSC(DbDataReader vDbDataReader)
        {
            List<LDRestrictOutwardsDetailsSC> mLDRestrictOutwardsDetailsSC = null;
            // No rows gives null rather than an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            mLDRestrictOutwardsDetailsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new LDRestrictOutwardsDetailsSC
                              {
                                  // Only three columns are read, cclientboid, cclientname and
                                  // cldclientcode, each as a string.
                                  CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                  CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                  CLDCLIENTCODE = ReaderHelper.GetString(dr, "cldclientcode"),

                              }).ToList();
            return mLDRestrictOutwardsDetailsSC;
        }

    }
}
