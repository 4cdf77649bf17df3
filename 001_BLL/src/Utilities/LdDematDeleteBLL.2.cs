/*
 * Deletes LD demat records for a firm through LdDematDeleteDAL, using a UACT value, a date range,
 * an option and a selected index. The DAL returns a result string and also passes rows to a
 * callback. Those rows become LdDematSC objects, and the list and the result string are put
 * together into one ListContainer, which is serialized into the ServiceResponse.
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
    public sealed class LdDematDeleteBLL
    {
        UserSC CurrUserObj { get; set; }
        public LdDematDeleteBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// vFromDate and vToDate arrive as strings and are passed on without parsing, so their
        /// format is whatever the DAL accepts. vOption and vSelectedIndex also go through
        /// untouched.
        /// </summary>
        public ServiceResponse LdDematDelete(int vFirmNumber,string vUact,string vFromDate,string vToDate,string vOption,int vSelectedIndex)
        {
            List<LdDematSC> mLdDematUpdate = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mServiceResponse = null;
            string mResult;
            LdDematDeleteDAL LdDematDeleteDal = new LdDematDeleteDAL(CurrUserObj);
            // mLdDematUpdate is read once this call returns, so the callback has to run during the
            // call. The callback maps the reader's current result set and does not call
            // NextResult.
            mResult = LdDematDeleteDal.DeleteLDdemat(vFirmNumber,vUact,vFromDate,vToDate,vOption,vSelectedIndex,delegate (DbDataReader vReader)
            {
                mLdDematUpdate = FillLdDematDeleteValues(vReader);
                
            });
            // The two-argument AddCollection stores the DAL's result string next to the list. The
            // list is null when the reader had no rows.
            mListContainer.AddCollection(mLdDematUpdate,mResult);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        private static List<LdDematSC> FillLdDematDeleteValues(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;
            List<LdDematSC> mlistLdDematDelete = null;
            mlistLdDematDelete = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()

                                  select new LdDematSC
                                  {
                                      // Unprefixed columns sit beside LD-prefixed columns of the
                                      // same kind, for example NQUANTITY and NLDQUANTITY, both
                                      // read as double. Serial number and DP ID are read as Int64,
                                      // and both execution dates as DateTime.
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
            return mlistLdDematDelete;
        }
    }
}
