/*
 * A role that can be granted to a user: its code and description.
 */
namespace BelmeRa.Model.Admin
{
    public class UserRolesSC : ModelBase<UserRolesSC>
    {
        private string _crolecode; public string crolecode { get { return _crolecode; } set { SetValue(ref _crolecode, value, nameof(crolecode)); } }
        private string _croledescription; public string croledescription { get { return _croledescription; } set { SetValue(ref _croledescription, value, nameof(croledescription)); } }
    }
}
