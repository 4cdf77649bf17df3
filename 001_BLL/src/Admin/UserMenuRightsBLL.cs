/*
 * Loads the user list and each operator's assigned menu rights for one firm in a single DAL call.
 * GetUserMenuRights gives UserMenuRightsDAL a callback that maps the first result set to users
 * and, after NextResult, the second to rights rows. Both lists go into a ListContainer, which
 * BLLCompressor packs into the response.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model.Authentication;
using DAL.Admin;
using Model;
using DAL.DALBase;
using BelmeRa.DAL.Admin;
using Model.Admin;


namespace BLL.Admin
{
    public sealed class UserMenuRightsBLL
    {
        Model.Authentication.UserSC CurrUserObj { get; set; }
        public UserMenuRightsBLL(Model.Authentication.UserSC vUserSC)
        {
            this.CurrUserObj = vUserSC;
        }

        public ServiceResponse GetUserMenuRights(int vFirmNumber, string VUserName)
        {
            ServiceResponse response = null;
            ListContainer collection = new ListContainer();
            List<UserMenuRightsSC> mUserMenuRightsSC = null;
            List<MenuSC> mlistSC = null;

            UserMenuRightsDAL _UserMenuRightsDAL = null;
            _UserMenuRightsDAL = new UserMenuRightsDAL(CurrUserObj);
            _UserMenuRightsDAL.GetUserMenuRights(vFirmNumber, VUserName, vReader =>
            {
                // Neither list is checked for emptiness; a result set with no rows gives null,
                // which is still added to the container.
                mlistSC = FillUserlist(vReader);
                vReader.NextResult();
                mUserMenuRightsSC = FillUserMenuRights(vReader);
            });
            // Users reach AddCollection before rights, in the same order they were read.
            collection.AddCollection(mlistSC, mUserMenuRightsSC);
            response = BLLCompressor.Serialize(ref collection);
            return response;
        }

        /// <summary>
        /// Typecast DataReader to List<MenuSC>
        /// </summary>
        /// <param name="DbDataReader"> DbDataReader</param>
        /// <returns>List<MenuSC></returns>

        private static List<MenuSC> FillUserlist(DbDataReader vDbDataReader)
        {
            List<MenuSC> _Collection = null;
            if (!vDbDataReader.HasRows) return null;
            // ACCOUNT_STATUS and account_expired go into Account_Locked and PasswordExpire as raw
            // strings, with no conversion.
            _Collection = vDbDataReader.Cast<DbDataRecord>().
                Select(dr => new MenuSC
                {
                    Username = ReaderHelper.GetString(dr, "USERNAME"),
                    Account_Locked = ReaderHelper.GetString(dr, "ACCOUNT_STATUS"),
                    Profile = ReaderHelper.GetString(dr, "PROFILE"),
                    PasswordExpire = ReaderHelper.GetString(dr, "account_expired"),
                    CISDISABLEMASK = ReaderHelper.GetString(dr, "cisdisablemask"),
                }).ToList();
            return _Collection;
        }

        /// <summary>
        /// List<UserMenuRightsSC> FillUserMenuRights
        /// </summary>
        /// <param name="DbDataReader"> DbDataReader</param>
        /// <returns>List<UserMenuRightsSC></returns>
        private static List<UserMenuRightsSC> FillUserMenuRights(DbDataReader vDbDataReader)
        {
            List<UserMenuRightsSC> _Collection = null;
            if (!vDbDataReader.HasRows) return null;
            // NFIRMNUMBER is the only column read as an integer; the operator, caption, name and
            // six CMENU columns are copied as strings. Trailing commas are trimmed from
            // CRIGHTSASSIGNED, so "ADD,EDIT," becomes "ADD,EDIT", while commas inside the list
            // stay.
            _Collection = vDbDataReader.Cast<DbDataRecord>().
                Select(dr => new UserMenuRightsSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                    CMENUCAPTION = ReaderHelper.GetString(dr, "CMENUCAPTION"),
                    CMENUNAME = ReaderHelper.GetString(dr, "CMENUNAME"),
                    CMENU1 = ReaderHelper.GetString(dr, "CMENU1"),
                    CMENU2 = ReaderHelper.GetString(dr, "CMENU2"),
                    CMENU3 = ReaderHelper.GetString(dr, "CMENU3"),
                    CMENU4 = ReaderHelper.GetString(dr, "CMENU4"),
                    CMENU5 = ReaderHelper.GetString(dr, "CMENU5"),
                    CMENU6 = ReaderHelper.GetString(dr, "CMENU6"),
                    CRIGHTSASSIGNED = ReaderHelper.GetString(dr, "CRIGHTSASSIGNED").TrimEnd(',')

                }).ToList();
            return _Collection;
        }
    }
}
