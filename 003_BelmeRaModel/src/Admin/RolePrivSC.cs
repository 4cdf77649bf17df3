/*
 * A role granted to a database user, with its admin option and whether it is a default role.
 */
namespace BelmeRa.Model.Admin
{
    public class RolePrivSC : ModelBase<RolePrivSC>
    {
        private string _GRANTEE; public string GRANTEE { get { return _GRANTEE; } set { SetValue(ref _GRANTEE, value, nameof(GRANTEE)); } }
        private string _GRANTED_ROLE; public string GRANTED_ROLE { get { return _GRANTED_ROLE; } set { SetValue(ref _GRANTED_ROLE, value, nameof(GRANTED_ROLE)); } }
        private string _ADMIN_OPTION; public string ADMIN_OPTION { get { return _ADMIN_OPTION; } set { SetValue(ref _ADMIN_OPTION, value, nameof(ADMIN_OPTION)); } }
        private string _DEFAULT_ROLE; public string DEFAULT_ROLE { get { return _DEFAULT_ROLE; } set { SetValue(ref _DEFAULT_ROLE, value, nameof(DEFAULT_ROLE)); } }
    }
}
