/*
 * Reads and saves internal reject records through BOSetupInternalRejectDAL, always acting as the
 * user given to the constructor. GetBOInternalRejectData hands the DAL a callback that maps its
 * reader into BOSetupInternalRejectSC objects with FillBOInternalReject. It then wraps that list
 * in a ListContainer and serializes it with BLLCompressor into a ServiceResponse.
 * SaveBOInternalReject and CheckInternalRefNo pass their arguments straight to the DAL and return
 * its result unchanged. Each call builds a new DAL object from the stored user, so no DAL state is
 * kept between calls.
 */
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
using System.Data.Common;
using DAL.Transactions;
using DAL;
using BLL.Transactions;

namespace BLL.Transactions
{
    public sealed class BOSetupInternalRejectBLL
    {
        #region << Constructor >>
        /// <summary>
        /// Set once in the constructor and handed to every DAL object this class creates, so all
        /// data access here runs under that user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public BOSetupInternalRejectBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion << Constructor >>

        public ServiceResponse GetBOInternalRejectData(int vFirmnumber)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();

            // Starts as an empty list rather than null. If the DAL never invokes the callback, the
            // empty list is what gets packed. Only a callback that finds no rows sets it to null.
            List<BOSetupInternalRejectSC> mBOSetupInternalRejectSC = new List<BOSetupInternalRejectSC>();

            new BOSetupInternalRejectDAL(CurrUserObj).GetBOInternalRejectData(vFirmnumber, (DbDataReader vReader) =>
             {
                 mBOSetupInternalRejectSC = FillBOInternalReject(vReader);
             });

            // A null list here means the reader had no rows, and SendMessage is called with the
            // not-found text before anything is packed.
            if (mBOSetupInternalRejectSC == null) DALException.SendMessage("No Data Found");

            mListContainer.AddCollection(mBOSetupInternalRejectSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveBOInternalReject(string vICUACT, BOSetupInternalRejectSC vBOSetupInternalRejectSC)
        {
            string mResult = string.Empty;
            // The DAL's string is returned as is; this layer neither checks nor changes
            // vBOSetupInternalRejectSC.
            mResult = new BOSetupInternalRejectDAL(CurrUserObj).SaveBOInternalReject(vICUACT, vBOSetupInternalRejectSC);
            return mResult;
        }

        private static List<BOSetupInternalRejectSC> FillBOInternalReject(DbDataReader vDbDataReader)
        {
            List<BOSetupInternalRejectSC> mBOSetupInternalRejectSC = null;

            // Returning null instead of an empty list lets GetBOInternalRejectData tell an empty
            // result apart and raise its not-found message.
            if (!vDbDataReader.HasRows) return null;


            // ToList reads every row now, inside the callback that received the reader, instead of
            // deferring the read to a later enumeration.
            mBOSetupInternalRejectSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new BOSetupInternalRejectSC
                                        {
                                            // Column names are read in lower case, and some differ
                                            // from the property they fill: crejectedby goes to
                                            // CREJECTBY and drevokeddate to DREVOKEDATE. The
                                            // numeric nrejectioncode becomes text through the
                                            // object overload of Convert.ToString, so 42 becomes
                                            // "42" and a database null becomes an empty string.
                                            NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                                            NDPID = ReaderHelper.GetInt64(dr, "ndpid"),
                                            CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                            CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                            NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                            CREJECTIONCODE = Convert.ToString(ReaderHelper.GetNullableInt32(dr, "nrejectioncode")),
                                            CREJECTIONDESC = ReaderHelper.GetString(dr, "crejectiondesc"),
                                            CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                            CREJECTSTATUS = ReaderHelper.GetString(dr, "crejectstatus"),
                                            CREJECTBY = ReaderHelper.GetString(dr, "crejectedby"),
                                            CREVOKEBY = ReaderHelper.GetString(dr, "crevokedby"),
                                            DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                                            DREVOKEDATE = ReaderHelper.GetNullableDateTime(dr, "drevokeddate")

                                        }).ToList<BOSetupInternalRejectSC>();
            return mBOSetupInternalRejectSC;
        }

        public int CheckInternalRefNo(string vInternalRefNo, int vFirmNumber)
        {
            // Returns the DAL's integer untouched; this layer adds no check of its own on the
            // reference number.
            int mResult = new BOSetupInternalRejectDAL(CurrUserObj).CheckInternalRefNo(vInternalRefNo, vFirmNumber);
            return mResult;
        }
    }
}
