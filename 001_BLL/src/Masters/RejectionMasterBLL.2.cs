/*
 * Loads the rejection code list and saves rejection code changes through RejectionMasterDAL.
 * GetRejectionMaster maps the reader's current result set into RejectionMasterSC rows inside the
 * DAL callback and returns them serialized in a ListContainer. An empty set yields a null list.
 */
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    public class RejectionMasterBLL
    {
        /// <summary>
        /// The user context is public and settable, so it can be replaced after construction; later
        /// DAL calls then use the new value.
        /// </summary>
        public UserSC CurrUserObj { get; set; }
        public RejectionMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRejectionMaster()
        {
            ServiceResponse ReturnData = null;
            ListContainer mList = new ListContainer();
            List<RejectionMasterSC> mRejectionMasterSC = null;
            RejectionMasterDAL Obj = new RejectionMasterDAL(CurrUserObj);
            Obj.GetRejectionMaster(vReader =>
            {
                string[] columnNames = ReaderHelper.GetColumnNames(vReader);
                mRejectionMasterSC = FillRejectionMasterSC(vReader);
            });
            mList.AddCollection(mRejectionMasterSC);
            ReturnData = BLLCompressor.Serialize(ref mList);

            return ReturnData;

        }
        public string SaveRejectionMaster(RejectionMasterSC vRejectionMasterSC, string vUact)
        {
            string mReturnValue = string.Empty;
            mReturnValue = new RejectionMasterDAL(CurrUserObj).SaveRejectionMaster(vRejectionMasterSC, vUact);
            return mReturnValue;
        }

        /// <summary>
        /// Public and static, so it maps any reader positioned on a set that has NREJECTIONCODE and
        /// CREJECTIONDESC columns.
        /// </summary>
        public static List<RejectionMasterSC> FillRejectionMasterSC(DbDataReader vDbDataReader)
        {
            List<RejectionMasterSC> mRejectionMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            {
                mRejectionMasterSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new RejectionMasterSC
                                      {
                                          // The numeric code is read as Int32 and turned into
                                          // text, so a stored code of 12 becomes the string "12"
                                          // in CREJECTIONCODE.
                                          CREJECTIONCODE = Convert.ToString(ReaderHelper.GetInt32(dr, "NREJECTIONCODE")),
                                          CREJECTIONDESC = ReaderHelper.GetString(dr, "CREJECTIONDESC"),
                                      }).ToList();
                return mRejectionMasterSC;
            }
        }
    }
}
