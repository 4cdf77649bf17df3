/*
 * Loads the company master screen data and saves company details with an optional logo.
 * GetCompanyMasters reads three result sets in a fixed order: company rows, DP type choices for a
 * combo box, then financial years. It packs them into a ListContainer and returns it serialized
 * through BLLCompressor as a ServiceResponse. SaveCompanyDetails handles the logo image first,
 * then passes the company, one financial year and vUact to the data layer.
 */
using Model;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Admin
{
    public sealed class CompanyBLL
    {
        Model.Authentication.UserSC CurrUserObj { get; set; }

        public CompanyBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetCompanyMasters() //For COMPANY_INFO_MASTER On_Load
        {
            Model.ServiceResponse mServiceResponse = null;
            DAL.Admin.CompanyDAL mCompanyDALObj = null;
            Model.ListContainer mListContainer = null;
            List<Model.Admin.CompanyInfoSC> mCompanyInfo = null;
            ComboBoxSource mCompanyType = null;
            List<Model.Admin.CompanyFinancialYearSC> mCompanyFinancailYr = null;
            mListContainer = new Model.ListContainer();
            mCompanyDALObj = new DAL.Admin.CompanyDAL(CurrUserObj);
            // Each NextResult call advances to the next select. The procedure's result-set order
            // must match these three steps, or columns would be mapped onto the wrong model.
            mCompanyDALObj.GetCompanyMaster(mReader =>
            {
                mCompanyInfo = FillCompanyInfoSC(mReader);
                mReader.NextResult();
                // Builds the DP type combo source from the CDPTYPEDESCRIPTION and CDPTYPE columns;
                // CompanyInfoSC.CDPTYPE holds a code read from a column of the same name.
                mCompanyType = BLLHelper.FillComboBoxSource(mReader, "CDPTYPEDESCRIPTION", "CDPTYPE", false);
                mReader.NextResult();
                mCompanyFinancailYr = FillCompanyFinancialYearSC(mReader);
            });

            mListContainer.AddCollection( mCompanyInfo, mCompanyType, mCompanyFinancailYr);

            // The container is passed by ref to the serializer, and the ServiceResponse it returns
            // is what the caller receives. GetBranchLevels in the branch security class differs
            // here: it returns its container directly.
            mServiceResponse = BLLCompressor.Serialize<Model.ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveCompanyDetails(Model.Admin.CompanyInfoSC vCompanyInfoSC, Model.Admin.CompanyFinancialYearSC vFinancialYear, string vUact) //For SAVE COMPANY_INFO_MASTER
        {
            string strMessage = string.Empty;
            DAL.Admin.CompanyDAL mCompanyDALObj = null;
            mCompanyDALObj = new DAL.Admin.CompanyDAL(CurrUserObj);
            // A missing logo clears LOGOFILENAME on the caller's object, so no file name is saved
            // without an image. When bytes are present, they are uploaded under that name before
            // the database save, so the file step always happens first.
            if (vCompanyInfoSC.PCOMPANYLOGO == null)
                vCompanyInfoSC.LOGOFILENAME = string.Empty;
            else
                UploadFileBLL.UploadImage(vCompanyInfoSC.LOGOFILENAME, vCompanyInfoSC.PCOMPANYLOGO, false);
            strMessage = mCompanyDALObj.SaveCompanyDetails(vCompanyInfoSC, vFinancialYear, vUact);
            return strMessage;
        }

        #region Fill DbReaders

        /// <summary>
        /// Start and end dates use the non-nullable reader, unlike the company's registration date,
        /// which may be null.
        /// </summary>
        private static List<Model.Admin.CompanyFinancialYearSC> FillCompanyFinancialYearSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Admin.CompanyFinancialYearSC> mCompanyFinancialYearSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mCompanyFinancialYearSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Admin.CompanyFinancialYearSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CFINANCIALYEAR = ReaderHelper.GetString(dr, "CFINANCIALYEAR"),
                DSTARTDATE = ReaderHelper.GetDateTime(dr, "DstartDate"),
                DENDDATE = ReaderHelper.GetDateTime(dr, "Denddate")
            }).ToList();
            return mCompanyFinancialYearSC;
        }
        
        /// <summary>
        /// Column names here are in mixed case and must match the procedure's output. The
        /// pcompanylogo column fills PCOMPANYLOGO, the property SaveCompanyDetails tests for null
        /// to decide whether to upload.
        /// </summary>
        private static List<Model.Admin.CompanyInfoSC> FillCompanyInfoSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Admin.CompanyInfoSC> mCompanyInfoSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mCompanyInfoSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Admin.CompanyInfoSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                CCOMPANYNAME = ReaderHelper.GetString(dr, "ccompanyname"),
                CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                CSTATE = ReaderHelper.GetString(dr, "cSTATE"),
                CCITY = ReaderHelper.GetString(dr, "cCity"),
                CPIN = ReaderHelper.GetString(dr, "Cpin"),
                CTELEPHONE = ReaderHelper.GetString(dr, "Ctelephone"),
                CFAX = ReaderHelper.GetString(dr, "Cfax"),
                CEMAIL = ReaderHelper.GetString(dr, "cemail"),
                CSEBINUMBER = ReaderHelper.GetString(dr, "csebinumber"),
                CSTREGNUMBER = ReaderHelper.GetString(dr, "cstregnumber"),
                CITPANNUMBER = ReaderHelper.GetString(dr, "citpannumber"),
                DSTREGDDATE = ReaderHelper.GetNullableDateTime(dr, "dstregddate"),
                CWEBSITE = ReaderHelper.GetString(dr, "cwebsite"),
                CCIN = ReaderHelper.GetString(dr, "CCIN"),
                CDPTYPE = ReaderHelper.GetString(dr, "CDPTYPE"),
                PCOMPANYLOGO = ReaderHelper.GetByte(dr, "pcompanylogo")
            }).ToList();
            return mCompanyInfoSC;
        }

       
        #endregion

    }
}
