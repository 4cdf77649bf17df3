/*
 * Reads and saves sub-family master data for the business layer. GetSubFamilyDetails asks
 * SubFamilyMasterDAL for two result sets, sub-families and then families, maps each to a list, and
 * returns both serialized in one ServiceResponse. SaveSubFamilyDetails passes the record and
 * action code to the DAL and returns its message.
 */
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    /// <summary>
    /// Sealed class whose only state is the user given to the constructor; each method builds its
    /// own DAL from it.
    /// </summary>
    public sealed class SubFamilyMasterBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj
        {
            get; set;
        }

        public SubFamilyMasterBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// The empty list created for mSubFamily is replaced inside the callback and becomes null
        /// when the first result set has no rows. The response holds sub-families first and
        /// families second.
        /// </summary>
        public ServiceResponse GetSubFamilyDetails(int vINFIRMNUMBER)
        {
            List<SubFamilyMasterSC> mSubFamily = null;
            List<FamilyMasterSC> mFamily = null;
            SubFamilyMasterDAL mFamilyMasterDAL = null;
            ServiceResponse SubFamilyMasterResponse = null;
            ListContainer mListContainer = null;

            mFamilyMasterDAL = new SubFamilyMasterDAL(CurrUserObj);
            mSubFamily = new List<SubFamilyMasterSC>();
            SubFamilyMasterResponse = new ServiceResponse();
            mListContainer = new ListContainer();


            mFamilyMasterDAL.GetSubFamilyDetails(vINFIRMNUMBER, delegate (DbDataReader vReader)
            {
                mSubFamily = FillSubFamilyMasterSC(vReader);
                // Advances to the second result set; it must be called between the two fills so
                // that family rows are not mapped as sub-families.
                vReader.NextResult();
                mFamily = FillFamily(vReader);
            });

            mListContainer.AddCollection(new object[] { mSubFamily, mFamily });
            SubFamilyMasterResponse = BLLCompressor.Serialize(ref mListContainer);
            return SubFamilyMasterResponse;
        }
        /// <summary>
        /// Forwards the record and vIUACT to the DAL unchanged and returns the message it gives
        /// back.
        /// </summary>
        public string SaveSubFamilyDetails(SubFamilyMasterSC mSubFamilyMasterSC, string vIUACT)
        {
            string vMessage = string.Empty;
            SubFamilyMasterDAL mSubFamilyMasterDAL = null;

            mSubFamilyMasterDAL = new SubFamilyMasterDAL(CurrUserObj);
            vMessage = mSubFamilyMasterDAL.SaveSubFamilyDetails(mSubFamilyMasterSC, vIUACT);
            return vMessage;
        }

        /// <summary>
        /// Maps family rows to FamilyMasterSC using mixed-case column names, or returns null when
        /// there are no rows.
        /// </summary>
        private static List<FamilyMasterSC> FillFamily(DbDataReader vDbDataReader)
        {
            List<FamilyMasterSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new FamilyMasterSC
                     {
                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                         CFAMILYNAME = ReaderHelper.GetString(dr, "cFamilyName"),
                         CFAMILYCODE = ReaderHelper.GetString(dr, "cFamilyCode")
                     }).ToList();
            return mList;
        }

        /// <summary>
        /// Public and static, so it can be called without an instance; maps thirteen sub-family
        /// fields, reads NDPID as Int64, and returns null when there are no rows.
        /// </summary>
        public static List<SubFamilyMasterSC> FillSubFamilyMasterSC(DbDataReader vDbDataReader)
        {
            List<SubFamilyMasterSC> mList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                     select new SubFamilyMasterSC
                     {
                         CSUBFAMILYCODE = ReaderHelper.GetString(dr, "CSUBFAMILYCODE"),
                         CSUBFAMILYNAME = ReaderHelper.GetString(dr, "CSUBFAMILYNAME"),
                         CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                         CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
                         CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                         CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                         CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                         CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                         CCITY = ReaderHelper.GetString(dr, "CCITY"),
                         CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                         CPIN = ReaderHelper.GetString(dr, "CPIN"),
                         NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                     }).ToList();
            return mList;
        }
    }
}
