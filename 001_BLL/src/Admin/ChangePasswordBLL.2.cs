/*
 * Passes a password change for the user given at construction to ChangePasswordDAL and returns its
 * message. vNewPassword is filled through the DAL's out parameter.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using DAL.Admin;
using DAL;
using System.Transactions;
using static DAL.DALBase;
using System.Data.SqlClient;
using System.Web;

namespace BLL.Admin
{
    public sealed class ChangePasswordBLL
    {

        private UserSC CurrUserObj { get; set; }

        public ChangePasswordBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Nothing is checked here: vPassword is forwarded unchanged, and the DAL decides both the
        /// message and the new password value.
        /// </summary>
        public string SaveChangePasswordDetail(string vPassword, out string vNewPassword)
        {
            string lcErrorMessage = string.Empty;
           
             ChangePasswordDAL lcADAL = new ChangePasswordDAL(CurrUserObj);
             lcErrorMessage = lcADAL.SaveChangePassword(vPassword, out vNewPassword);
             return lcErrorMessage; 
        }

    }
}
