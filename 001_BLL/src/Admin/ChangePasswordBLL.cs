/*
 * Changes the current user's login password: the supplied password goes to the data layer with the
 * stored user, whose message is returned while the new password comes back through the out
 * parameter.
 */
using Model;
using DAL;
using System.Security.Cryptography;
namespace BLL.Admin
{
    public sealed  class ChangePasswordBLL
    {
        Model.Authentication.UserSC CurrUserObj { get; set; }

        public ChangePasswordBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public string SaveChangePasswordDetail(string vPassword, out string vNewPassword)//For Change_Login_Pwd
        {
            string mResult = string.Empty;
            mResult = new DAL.Admin.ChangePasswordDAL(CurrUserObj).SaveChangePassword(vPassword, out vNewPassword);
            return mResult;
        }
    }
}
