/*
 * Builds the firm-level security view for a user and saves changes to it. GetFirmLevels first maps
 * the firm-level rows from FirmLevelSecurityDAL. When no user name is given it also loads the
 * operator list through BranchSecurityDAL, reusing BranchSecuritiesBLL.FillOperatorsSC, and packs
 * both lists; otherwise it packs only the firm-level list. The container is serialized into a
 * ServiceResponse. SaveFirmLevelSecurity converts the import file name with
 * UploadFileBLL.GenerateCSVFile before the DAL save.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class FirmLevelSecurityBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public FirmLevelSecurityBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public BelmeRa.Model.ServiceResponse GetFirmLevels(string vUser, int vINFIRMNUMBER)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;
            List<BelmeRa.Model.Admin.FirmLevelSecuritySC> mFirmLevelSecurity = null;
            DAL.Admin.BranchSecurityDAL mBranchSecurityDAL = null;
            List<BelmeRa.Model.Admin.OperatorsSC> mOperatorsSC = null;

            //Gets Firm Level Securities for the client
            DAL.Admin.FirmLevelSecurityDAL mFirmLevelSecurityDAL = new DAL.Admin.FirmLevelSecurityDAL(CurrUserObj);
            
            // mFirmLevelSecurity stays null if the set has no rows. It is filled before the
            // container is built because both branches below add it.
            mFirmLevelSecurityDAL.GetFirmLevel(vUser, vINFIRMNUMBER, (vReader) =>
            {
                mFirmLevelSecurity = FillFirmLevelSecurity(vReader);
            });

            mListContainer = new BelmeRa.Model.ListContainer();
            mBranchSecurityDAL = new DAL.Admin.BranchSecurityDAL(CurrUserObj);
            // For a null, empty or whitespace user the container holds two collections, firm
            // levels first and operators second; for a named user it holds only the firm levels.
            if (string.IsNullOrWhiteSpace(vUser))
            {
                mBranchSecurityDAL.GetOperators((vReader) =>
                {
                    mOperatorsSC = BranchSecuritiesBLL.FillOperatorsSC(vReader);
                });
                mListContainer.AddCollection(mFirmLevelSecurity, mOperatorsSC);
            }
            else
                mListContainer.AddCollection(mFirmLevelSecurity);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// To save the FirmLevelSecurity
        /// </summary>
        /// <param name="vUSERNAME"></param>
        /// <returns></returns>
        public string SaveFirmLevelSecurity(string vUSERNAME, string vICUACT, string vICFILENAME)
        {
            string mResponse = string.Empty;
            DAL.Admin.FirmLevelSecurityDAL mFirmLevelSecurityDAL = null;
            // The parameter is replaced by GenerateCSVFile's result, and that new name, not the
            // one passed in, is what the DAL receives.
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);

            mFirmLevelSecurityDAL = new DAL.Admin.FirmLevelSecurityDAL(CurrUserObj);
            mResponse = mFirmLevelSecurityDAL.SaveFirmLevelSecurity(vUSERNAME, vICUACT, vICFILENAME);

            return mResponse;
        }
        private static List<BelmeRa.Model.Admin.FirmLevelSecuritySC> FillFirmLevelSecurity(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Admin.FirmLevelSecuritySC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;
            // NDPID is read as Int64 and NFIRMNUMBER as Int32, while company name and restriction
            // are read as strings; one entry per row.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.FirmLevelSecuritySC()
            {
                NDPID = dr.GetInt64("NDPID"),
                CCOMPANYNAME = dr.GetString("CCOMPANYNAME"),
                CRESTRICT = dr.GetString("CRESTRICT"),
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
            }).ToList();
            return response;
        }
    }
}
