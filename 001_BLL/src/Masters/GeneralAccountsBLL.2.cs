/*
 * Loads a firm's general accounts together with the list of account groups, and saves a single
 * account. GetGeneralAccounts has GeneralAccountsDAL run the query. In its reader callback, the
 * first result set is mapped to accounts and the second to groups, and both are then serialized
 * through a ListContainer. Saving passes the account and the action string straight to the DAL and
 * returns its message.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace BLL.Masters
{
    /// <summary>
    /// General Accunts BLL
    /// </summary>
    public class GeneralAccountsBLL
    {
        /// <summary>
        /// User context passed to every GeneralAccountsDAL created here; only the constructor sets
        /// it.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        /// <summary>
        /// GeneralAccounts Constructor
        /// </summary>
        /// <param name="vCurrUserObj">For Authentication<see cref="UserSC"/></param>
        public GeneralAccountsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Get General Accounts Details
        /// </summary>
        /// <param name="vFirmnumber">For Firm Number<see cref="int"/></param>
        /// <returns>GeneralAccounts Details<see cref="ServiceResponse"/></returns>
        public ServiceResponse GetGeneralAccounts(int vFirmnumber)
        {
            ServiceResponse mResult = null;
            ListContainer mListContainer = null;
            List<GeneralAccountsSC> mGeneralAccountsSC = null;
            List<GroupSC> mFillGroupSC = null;
            GeneralAccountsDAL mGeneralAccountsDAL = null;
            mListContainer = new ListContainer();

            mGeneralAccountsDAL = new GeneralAccountsDAL(CurrUserObj);
            mGeneralAccountsDAL.GetGeneralAccounts(vFirmnumber, delegate (DbDataReader vReader)
            {
                // Accounts must be mapped before NextResult, because the groups come from the
                // second result set; this order has to match the query's output order.
                mGeneralAccountsSC = FillGeneralAccounts(vReader);
                vReader.NextResult();
                mFillGroupSC = FillGroupSC(vReader);
            }
            );

            // Both lists go in, accounts first; either one is null if its result set was empty.
            mListContainer.AddCollection(mGeneralAccountsSC, mFillGroupSC);
            mResult = BLLCompressor.Serialize(ref mListContainer);
            return mResult;
        }

        /// <summary>
        /// Save General Accounts Details
        /// </summary>
        /// <param name="vGeneralAccountsSC">General Accounts Details</param>
        /// <param name="vUAct">To Make Insert or Update Operation<see cref="string"/></param>
        /// <returns>Message about Operations<see cref="string"/></returns>
        public string SaveGeneralAccounts(GeneralAccountsSC vGeneralAccountsSC, string vUAct)
        {
            // The account and vUAct are neither checked nor changed here, and the DAL's message is
            // returned as is.
            return new GeneralAccountsDAL(CurrUserObj).SaveGeneralAccounts(vGeneralAccountsSC, vUAct);
        }

        /// <summary>
        /// Fill the GeneralAccounts
        /// </summary>
        /// <param name="vDbDataReader"><see cref="DbDataReader"/> database object</param>
        /// <returns>List of <see cref="GeneralAccountsSC"/></returns>
        private static List<GeneralAccountsSC> FillGeneralAccounts(DbDataReader vDbDataReader)
        {
            List<GeneralAccountsSC> mList = null;
            // Returns null rather than an empty list when no accounts come back.
            if (!vDbDataReader.HasRows) return null;

            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new GeneralAccountsSC
                     {
                         // NDPID is read as a 64-bit integer and NFIRMNUMBER as a 32-bit one, so
                         // the query's column types must fit those reads.
                         NDPID = dr.GetInt64("NDPID"),
                         NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                         CACCOUNTCODE = dr.GetString("CACCOUNTCODE"),
                         CACCOUNTNAME = dr.GetString("CACCOUNTNAME"),
                         CGROUPCODE = dr.GetString("CGROUPCODE"),
                         CGSTNUMBER = dr.GetString("CGSTNUMBER"),
                         CPHONENUMBER = dr.GetString("CPHONENUMBER"),
                         CPANNUMBER = dr.GetString("CPANNUMBER"),
                         CSUBGROUPCODE = dr.GetString("CSUBGROUPCODE"),
                         CLDACCOUNTCODE = dr.GetString("CLDACCOUNTCODE"),
                     }).ToList();

            return mList;
        }

        /// <summary>
        /// Fill the Groups
        /// </summary>
        /// <param name="vDbDataReader"><see cref="DbDataReader"/> database object</param>
        /// <returns>List of <see cref="GroupSC"/></returns>
        private static List<GroupSC> FillGroupSC(DbDataReader vDbDataReader)
        {
            List<GroupSC> mList = null;
            // Null when no groups are returned.
            if (!vDbDataReader.HasRows) return null;

            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new GroupSC
                     {
                         // The group result set uses the column names "Group Type" and "Account
                         // Group Name", spaces included, instead of the model's CGROUPCODE and
                         // CGROUPNAME. Renaming those columns in the query breaks this mapping.
                         CGROUPCODE = dr.GetString("Group Type"),
                         CGROUPNAME = dr.GetString("Account Group Name"),
                     }).ToList();

            return mList;
        }
    }
}
