/*
 * One database user as the user screen shows and saves it: name, password (old, new and
 * confirmed), profile, admin role, account lock and password-expiry states, the reset-password flag,
 * and the import file and folder sent with it. Every value goes through SetValue.
 */

namespace BelmeRa.Model.Admin
{
    public class CreateUserSC : ModelBase<CreateUserSC>
    {
        private string _Username; public string Username { get { return _Username; } set { SetValue(ref _Username, value, nameof(Username)); } }
        private string _Password; public string Password { get { return _Password; } set { SetValue(ref _Password, value, nameof(Password)); } }
        private string _Profile; public string Profile { get { return _Profile; } set { SetValue(ref _Profile, value, nameof(Profile)); } }
        private string _OldPassword; public string OldPassword { get { return _OldPassword; } set { SetValue(ref _OldPassword, value, nameof(OldPassword)); } }
        private string _ConfirmPassword; public string ConfirmPassword { get { return _ConfirmPassword; } set { SetValue(ref _ConfirmPassword, value, nameof(ConfirmPassword)); } }
        private string _Account_Locked; public string Account_Locked { get { return _Account_Locked; } set { SetValue(ref _Account_Locked, value, nameof(Account_Locked)); } }
        private string _PasswordExpire; public string PasswordExpire { get { return _PasswordExpire; } set { SetValue(ref _PasswordExpire, value, nameof(PasswordExpire)); } }
        private string _CIMPORTFILE; public string CIMPORTFILE { get { return _CIMPORTFILE; } set { SetValue(ref _CIMPORTFILE, value, nameof(CIMPORTFILE)); } }
        private string _AdminRole; public string AdminRole { get { return _AdminRole; } set { SetValue(ref _AdminRole, value, nameof(AdminRole)); } }
        private string _ResetPassword; public string ResetPassword { get { return _ResetPassword; } set { SetValue(ref _ResetPassword, value, nameof(ResetPassword)); } }
        private string _CFILEDIRECTORY; public string CFILEDIRECTORY { get { return _CFILEDIRECTORY; } set { SetValue(ref _CFILEDIRECTORY, value, nameof(CFILEDIRECTORY)); } }
    }
}
