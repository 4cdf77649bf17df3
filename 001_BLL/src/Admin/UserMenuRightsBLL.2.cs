/*
 * Loads the user list and the per-menu rights for a firm in one UserMenuRightsDAL call and returns
 * both as one serialized ListContainer. The DAL callback reads two result sets in order, users
 * first and rights second, advancing with NextResult between them. Each mapper returns null, not
 * an empty list, when its result set has no rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL.Admin;
using static DAL.DALBase;

namespace BLL.Admin
{
    public sealed class UserMenuRightsBLL
    {
        #region Properties

        /// <summary>
        /// User handed to the UserMenuRightsDAL created for each request.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public UserMenuRightsBLL(UserSC vUserSC)
        {
            CurrUserObj = vUserSC;
        }

        #endregion

        public ServiceResponse GetUserMenuRights(int vFirmNumber, string VUserName)
        {
            ServiceResponse mResponse = null;
            ListContainer mListResponse = new ListContainer();
            List<UserMenuRightsSC> mUserMenuRightsSC = null;
            List<MenuSC> mlistSC = null;
            BelmeRa.DAL.Admin.UserMenuRightsDAL mDAL = null;
            mDAL = new UserMenuRightsDAL(CurrUserObj);
            mDAL.GetUserMenuRights(vFirmNumber,VUserName, vReader =>
            {
                mlistSC = FillUserlist(vReader);
                // Without this call, the rights mapper would read the user rows instead of the
                // rights rows.
                vReader.NextResult();
                mUserMenuRightsSC = FillUserMenuRights(vReader);
            });
            // The two lists are passed users first, then rights.
            mListResponse.AddCollection(mlistSC, mUserMenuRightsSC);
            mResponse = BLLCompressor.Serialize(ref mListResponse);
            return mResponse;
        }

        /// <summary>
        /// Maps the same columns into MenuSC as the user-list mapper in SetUserMenuRolesBLL.
        /// </summary>
        private static List<MenuSC> FillUserlist(DbDataReader vDbDataReader)
        {

            List<MenuSC> mlistUserMenuRolestSC = null;
            if (!vDbDataReader.HasRows) return null;
            mlistUserMenuRolestSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MenuSC
            {
                Username = ReaderHelper.GetString(dr, "USERNAME"),
                Account_Locked = ReaderHelper.GetString(dr, "ACCOUNT_STATUS"),
                Profile = ReaderHelper.GetString(dr, "PROFILE"),
                PasswordExpire = ReaderHelper.GetString(dr, "account_expired"),
                CISDISABLEMASK = ReaderHelper.GetString(dr, "cisdisablemask")
            }).ToList();
            return mlistUserMenuRolestSC;
        }

        private static List<UserMenuRightsSC> FillUserMenuRights(DbDataReader vDbDataReader)
        {
            List<UserMenuRightsSC> UserMenuRightslst = null;
            if (!vDbDataReader.HasRows) return null;
            // A block lambda builds each UserMenuRightsSC field by field; CMENU1 to CMENU6 are
            // copied as plain strings.
            UserMenuRightslst = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
            {
                UserMenuRightsSC mUserMenuRightsSC = new UserMenuRightsSC();
                // NFIRMNUMBER is the only field read as an integer; the rest are read as strings.
                mUserMenuRightsSC.NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER");
                mUserMenuRightsSC.COPERATOR = ReaderHelper.GetString(dr, "COPERATOR");
                mUserMenuRightsSC.CMENUCAPTION = ReaderHelper.GetString(dr, "CMENUCAPTION");
                mUserMenuRightsSC.CMENUNAME = ReaderHelper.GetString(dr, "CMENUNAME");
                mUserMenuRightsSC.CMENU1 = ReaderHelper.GetString(dr, "CMENU1");
                mUserMenuRightsSC.CMENU2 = ReaderHelper.GetString(dr, "CMENU2");
                mUserMenuRightsSC.CMENU3 = ReaderHelper.GetString(dr, "CMENU3");
                mUserMenuRightsSC.CMENU4 = ReaderHelper.GetString(dr, "CMENU4");
                mUserMenuRightsSC.CMENU5 = ReaderHelper.GetString(dr, "CMENU5");
                mUserMenuRightsSC.CMENU6 = ReaderHelper.GetString(dr, "CMENU6");
                // Trailing commas are removed, so ADD,EDIT, becomes ADD,EDIT and A,, becomes A,
                // while commas inside the list stay.
                mUserMenuRightsSC.CRIGHTSASSIGNED = ReaderHelper.GetString(dr, "CRIGHTSASSIGNED").TrimEnd(',');
                mUserMenuRightsSC.CATHORISED = ReaderHelper.GetString(dr, "CATHORISED");
                return mUserMenuRightsSC;
            }).ToList();
            return UserMenuRightslst;
        }
    }
}
