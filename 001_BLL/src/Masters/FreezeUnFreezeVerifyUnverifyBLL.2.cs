/*
 * Reads freeze or unfreeze requests for a verify/unverify step and saves the chosen verification
 * action. GetFreezeUnFreezeVerifyUnverify lets FreezeUnFreezeVerifyUnverifyDAL run the query, and
 * in the reader callback it maps the single result set with one of two private mappers, chosen by
 * the request's COPTION. The list is then added to a ListContainer and serialized with
 * BLLCompressor. The save method replaces the request's FileName with the value from
 * UploadFileBLL.GenerateCSVFile before passing the request and the action string to the DAL.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model;
using DAL.Masters;
using static DAL.DALBase;
using System.Data.Common;

namespace BLL.Masters
{
    public sealed class FreezeUnFreezeVerifyUnverifyBLL
    {
        #region Dependencies

        /// <summary>
        /// User context given to each FreezeUnFreezeVerifyUnverifyDAL this class creates; it is set
        /// only in the constructor.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// FreezeUnFreezeVerifyUnverifyBLL constructor
        /// </summary>
        /// <param name="vCurrUserObj">Pass Authentication Parameters</param>
        public FreezeUnFreezeVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Get Freeze Unfreeze Verify Unverify
        /// </summary>
        /// <param name="vFreezeUnFreezeVerifyUnverifyParam">Pass FreezeUnFreezeVerifyUnverifyParam Class in Method Parameters</param>
        /// <returns>Returns FreezeUnFreezeVerifyUnverifyParam Details</returns>
        public ServiceResponse GetFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<FreezeUnFreezeVerifyUnverifySC> mFreezeUnFreezeVerifyUnverifySC = null;

            FreezeUnFreezeVerifyUnverifyDAL mFreezeUnFreezeVerifyUnverify = new FreezeUnFreezeVerifyUnverifyDAL(CurrUserObj);
            mFreezeUnFreezeVerifyUnverify.GetFreezeUnFreezeVerifyUnverify(vFreezeUnFreezeVerifyUnverifyParam, delegate (DbDataReader vReader)
            {
                // Only an exact, case-sensitive "F" selects the freeze mapper. Any other value,
                // including null, "f" or an empty string, is read with the unfreeze column set.
                if(vFreezeUnFreezeVerifyUnverifyParam.COPTION == "F")
                {
                    mFreezeUnFreezeVerifyUnverifySC = FillFreezeVerifyUnverifySC(vReader);
                }
                else
                {
                    mFreezeUnFreezeVerifyUnverifySC = FillUnFreezeVerifyUnverifySC(vReader);
                }
            });

            // Add places the single list into the container; the list is null when the result set
            // had no rows.
            mListContainer.Add(mFreezeUnFreezeVerifyUnverifySC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Freeze Unfreeze Verify Unverify
        /// </summary>
        /// <param name="vFreezeUnFreezeVerifyUnverifyParam">Pass FreezeUnFreezeVerifyUnverifyParam Class in Method Parameters</param>
        /// <param name="vIUACT">Pass IUACT in method Parameters</param>
        /// <returns>Returns Message</returns>
        public string SaveFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam, string vIUACT)
        {
            string mResult = string.Empty;
            // FileName on the caller's object is overwritten before the DAL call, so the request
            // object holds the generated value afterwards.
            vFreezeUnFreezeVerifyUnverifyParam.FileName = UploadFileBLL.GenerateCSVFile(vFreezeUnFreezeVerifyUnverifyParam.FileName);
            FreezeUnFreezeVerifyUnverifyDAL mFreezeUnFreezeVerifyUnverify = new FreezeUnFreezeVerifyUnverifyDAL(CurrUserObj);
            mResult = mFreezeUnFreezeVerifyUnverify.SaveFreezeUnFreezeVerifyUnverify(vFreezeUnFreezeVerifyUnverifyParam, vIUACT);
            return mResult;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Maps freeze rows. The maker comes from the COPERATOR column, and the checker is read
        /// with TryGetString against the column names taken once for this result set. Returns null
        /// for an empty set.
        /// </summary>
        private static List<FreezeUnFreezeVerifyUnverifySC> FillFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<FreezeUnFreezeVerifyUnverifySC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] mColumns = vDbDataReader.GetColumnNames();
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new FreezeUnFreezeVerifyUnverifySC
                     {
                         // DFREEZEINITDATE and DEXPIRYDATE are read as non-nullable dates; only
                         // DFREEZEACTDATE goes through GetNullableDateTime.
                         NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                         CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                         CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                         CFREEZEINTREFNO = dr.GetString("CFREEZEINTREFNO"),
                         NFREEZEID = dr.GetInt32("NFREEZEID"),
                         DFREEZEINITDATE = dr.GetDateTime("DFREEZEINITDATE"),
                         DFREEZEACTDATE = dr.GetNullableDateTime("DFREEZEACTDATE"),
                         CFREEZEREASONCODE = dr.GetString("CFREEZEREASONCODE"),
                         CFREEZEINITIATEDBY = dr.GetString("CFREEZEINITIATEDBY"),
                         DEXPIRYDATE = dr.GetDateTime("DEXPIRYDATE"),
                         CFREEZESTATUS = dr.GetString("CFREEZESTATUS"),
                         CFREEZEACTTYPE = dr.GetString("CFREEZEACTTYPE"),
                         CFREEZESUBOPTION = dr.GetString("CFREEZESUBOPTION"),
                         CSTATUS = dr.GetString("CSTATUS"),
                         CSHFIRSTNAME = dr.GetString("CSHFIRSTNAME"),
                         CTHFIRSTNAME = dr.GetString("CTHFIRSTNAME"),
                         CMAKER = dr.GetString("COPERATOR"),
                         CCHECKER = dr.TryGetString("CCHECKER", mColumns)
                     }).ToList();
            return mList;
        }

        /// <summary>
        /// Maps unfreeze rows with a smaller column set: no reason, expiry or activation fields,
        /// DUNFREEZEDATE as a non-nullable date, and CSTATUSFLAG where the freeze mapper reads
        /// CSTATUS. Returns null for an empty set.
        /// </summary>
        private static List<FreezeUnFreezeVerifyUnverifySC> FillUnFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<FreezeUnFreezeVerifyUnverifySC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] mColumns = vDbDataReader.GetColumnNames();
            // ToList runs the query while the reader is still on this result set, so the list is
            // complete before the callback returns.
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new FreezeUnFreezeVerifyUnverifySC
                     {
                         NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                         CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                         CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                         CSHFIRSTNAME = dr.GetString("CSHFIRSTNAME"),
                         CTHFIRSTNAME = dr.GetString("CTHFIRSTNAME"),
                         CFREEZEINTREFNO = dr.GetString("CFREEZEINTREFNO"),
                         NFREEZEID = dr.GetInt32("NFREEZEID"),
                         DUNFREEZEDATE = dr.GetDateTime("DUNFREEZEDATE"),
                         CMAKER = dr.GetString("COPERATOR"),
                         CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                         CCHECKER = dr.TryGetString("CCHECKER", mColumns)
                     }).ToList();
            return mList;
        }

        #endregion

    }
}
