/*
 * Updates LD demat records for a firm over a date range through LdDematUpdateDAL. The DAL returns
 * a result string and passes rows to a callback. The rows become LdDematSC objects, using the same
 * column mapping as LdDematDeleteBLL, and the list and the result string are serialized together
 * into the ServiceResponse.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using static DAL.DALBase;
using DAL.Utilities;

namespace BLL.Utilities
{
    public sealed class LdDematUpdateBLL
    {
        UserSC CurrUserObj { get; set; }
        public LdDematUpdateBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Both dates arrive as strings and are handed to the DAL without parsing.
        /// </summary>
        public ServiceResponse UpdateLdDemat(int vFirmNumber, string vUact, string vFromDate, string vToDate )
        {
            List<LdDematSC> mLdDematUpdate = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mServiceResponse = null;
            LdDematUpdateDAL LdDematUpdateDal = new LdDematUpdateDAL (CurrUserObj);
            string mResult = null;
            // mLdDematUpdate is used after this call, so it is set only when the DAL invokes the
            // callback before returning; otherwise null goes into the container. The callback does
            // not advance the reader with NextResult.
            mResult = LdDematUpdateDal.UpdateLDdemat(vFirmNumber, vUact, vFromDate, vToDate ,delegate (DbDataReader vReader)
            {
                mLdDematUpdate = FillUpdateLdDematValues(vReader);
            });
            // The DAL's message travels in the same container as the rows, so a caller can read
            // the outcome text even when the list is null.
            mListContainer.AddCollection(mLdDematUpdate,mResult);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        private static List<LdDematSC> FillUpdateLdDematValues(DbDataReader vDbDataReader)
        {
            // An empty reader yields null, not an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            List<LdDematSC> mlistLdDematUpdateSC = null;
            mlistLdDematUpdateSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()

                                    select new LdDematSC
                                    {
                                        // NSERIALNO and NDPID are read as Int64, both quantity
                                        // columns as double, both execution dates as DateTime, and
                                        // the ISIN and counterparty columns as strings.
                                        DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                                        NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                        NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                                        CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                                        NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                        DLDEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DLDEXECUTIONDATE"),
                                        CLDISINCODE = ReaderHelper.GetString(dr, "CLDISINCODE"),
                                        CLDCOUNTERDPID = ReaderHelper.GetString(dr, "CLDCOUNTERDPID"),
                                        CLDCOUNTERBOID = ReaderHelper.GetString(dr, "CLDCOUNTERBOID"),
                                        NLDQUANTITY = ReaderHelper.GetDouble(dr, "NLDQUANTITY")



                                    }).ToList();
            return mlistLdDematUpdateSC;
        }
    }
}
