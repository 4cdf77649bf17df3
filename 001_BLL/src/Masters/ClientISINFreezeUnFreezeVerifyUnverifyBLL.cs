/*
 * Reads freeze or unfreeze requests awaiting maker-checker verification, together with the
 * holdings under them, and saves verification decisions. GetClientISINFreezeUnFreezeVerifyUnverify
 * gives the data layer a callback that maps two result sets from one reader. It picks the request
 * mapper by option and packs both lists into a serialized response. The save path converts the
 * uploaded file name first and then calls the data layer. Each instance carries the current user
 * into every data-layer object it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Masters.Client;
using Model;
using System.ServiceModel;
using DAL.DALBase;
using System.Data.Common;
using Model.Authentication;
using DAL.Masters;

namespace BLL.Masters
{
    public sealed class ClientISINFreezeUnFreezeVerifyUnverifyBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to each data-layer object created here.
        /// </summary>
        private UserSC mCurrUserObj;

        private UserSC CurrUserObj
        {
            get { return mCurrUserObj; }
            set { mCurrUserObj = value; }
        }
        public ClientISINFreezeUnFreezeVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Returns both lists in one compressed container: index 0 holds the request rows and index
        /// 1 the holding rows. Either entry is null when its result set has no rows.
        /// </summary>
        public ServiceResponse GetClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam)
        {
            ServiceResponse lServiceResponse = null;
            Model.ListContainer lContainer = new Model.ListContainer();

            List<ClientISINFreezeUnFreezeVerifyUnverifySC> mClientISINFreezeUnFreezeVerifyUnverifySC = null;
            List<FreezeClientISINDetailsSC> mFreezeClientISINDetailsSC = null;
            ClientISINFreezeUnFreezeVerifyUnverifyDAL lDALobj = new ClientISINFreezeUnFreezeVerifyUnverifyDAL(CurrUserObj);
            lDALobj.GetClientISINFreezeUnFreezeVerifyUnverify(vClientISINFreezeUnFreezeVerifyUnverifyParam, vReader =>
                {
                    // Only "F" selects the freeze mapping. Any other option, including null, is
                    // read as unfreeze, whose rows carry DUNFREEZEDATE instead of DFREEZEINITDATE.
                    if (vClientISINFreezeUnFreezeVerifyUnverifyParam.COPTION == "F")
                    {
                        mClientISINFreezeUnFreezeVerifyUnverifySC = FillISINFreezeVerifyUnverifySC(vReader);
                    }
                    else
                    {
                        mClientISINFreezeUnFreezeVerifyUnverifySC = FillISINUnFreezeVerifyUnverifySC(vReader);
                    }

                    // The request mappers read the first result set to its end through ToList, so
                    // advancing here moves to the holding details. Skipping this step would feed
                    // the request rows to the detail mapper.
                    vReader.NextResult();

                    mFreezeClientISINDetailsSC = FillFreezeClientISINDetailsSC(vReader);
                }
            );
            // Callers rely on this order: request list first, detail list second.
            lContainer.AddCollection(new Object[] { mClientISINFreezeUnFreezeVerifyUnverifySC, mFreezeClientISINDetailsSC });
            lServiceResponse = BLLCompressor.Serialize(ref lContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// GenerateCSVFile returns a file name that replaces the upload's name on the parameter
        /// before the data layer sees it, so the caller's object is changed as well. The data
        /// layer's result string is returned as is.
        /// </summary>
        public string SaveClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam, string vIUACT)
        {
            string lResult = string.Empty;
            vClientISINFreezeUnFreezeVerifyUnverifyParam.FileName = UploadFileBLL.GenerateCSVFile(vClientISINFreezeUnFreezeVerifyUnverifyParam.FileName);
            lResult = new DAL.Masters.ClientISINFreezeUnFreezeVerifyUnverifyDAL(CurrUserObj).SaveClientISINFreezeUnFreezeVerifyUnverify(vClientISINFreezeUnFreezeVerifyUnverifyParam, vIUACT);
            return lResult;
        }        
        
        #region Fill ClientISINFreezeUnFreezeVerifyUnverifySC
        private static List<ClientISINFreezeUnFreezeVerifyUnverifySC> FillISINFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<ClientISINFreezeUnFreezeVerifyUnverifySC> lResult = null;
            // An empty result set yields null, not an empty list.
            if (!vDbDataReader.HasRows) return null;
            var columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // The reader is enumerated as records and materialised at once. CSHFIRSTNAME and
            // CTHFIRSTNAME come from the CSHNAME and CTHNAME columns and CMAKER from COPERATOR.
            // Only the checker is read with the column list.
            lResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientISINFreezeUnFreezeVerifyUnverifySC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
                DFREEZEINITDATE = ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE"),
                CSHFIRSTNAME = ReaderHelper.GetString(dr, "CSHNAME"),
                CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHNAME"),
                CMAKER = ReaderHelper.GetString(dr, "COPERATOR"),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", columns)
            }).ToList();
            return lResult;
        }
        #endregion

        #region Fill FreezeClientISINDetailsSC
        private static List<FreezeClientISINDetailsSC> FillFreezeClientISINDetailsSC(DbDataReader vDbDataReader)
        {
            List<FreezeClientISINDetailsSC> mFreezeClientISINDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            var columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Both dates use the nullable reader, unlike the request mappers. DFREEZEDATE is
            // filled from the DFREEZEINITDATE column.
            mFreezeClientISINDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeClientISINDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                DUNFREEZEDATE = ReaderHelper.GetNullableDateTime(dr, "DUNFREEZEDATE"),
                DFREEZEDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEINITDATE"),
            }).ToList();
            return mFreezeClientISINDetailsSC;
        }
        #endregion

        #region Fill ClientISINFreezeUnFreezeVerifyUnverifySC
        /// <summary>
        /// Matches the freeze mapper except that it reads DUNFREEZEDATE as a required date in place
        /// of the freeze initiation date. An empty set again gives null.
        /// </summary>
        private static List<ClientISINFreezeUnFreezeVerifyUnverifySC> FillISINUnFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<ClientISINFreezeUnFreezeVerifyUnverifySC> lResult = null;
            if (!vDbDataReader.HasRows) return null;   
            var columns = ReaderHelper.GetColumnNames(vDbDataReader);
            lResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientISINFreezeUnFreezeVerifyUnverifySC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CSHFIRSTNAME = ReaderHelper.GetString(dr, "CSHNAME"),
                CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHNAME"),
                CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
                DUNFREEZEDATE = ReaderHelper.GetDateTime(dr, "DUNFREEZEDATE"),
                CMAKER = ReaderHelper.GetString(dr, "COPERATOR"),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", columns),
            }).ToList();
            return lResult;
        }
        #endregion
    }
}
