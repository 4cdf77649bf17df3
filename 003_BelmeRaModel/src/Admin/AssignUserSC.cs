/*
 * A user assigned to a firm, with the role given.
 */
namespace BelmeRa.Model.Admin
{
    /// <summary>
    /// Carries two user strings, User and User1, and nothing in the class links them. Each setter
    /// stores only its own value, and the firm code and role are also free text.
    /// </summary>
    public class AssignUserSC : ModelBase<AssignUserSC>
    {
        private string _Firmcode; public string Firmcode { get { return _Firmcode; } set { SetValue(ref _Firmcode, value, nameof(Firmcode)); } }
        private string _User; public string User { get { return _User; } set { SetValue(ref _User, value, nameof(User)); } }
        private string _User1; public string User1 { get { return _User1; } set { SetValue(ref _User1, value, nameof(User1)); } }
        private string _Role; public string Role { get { return _Role; } set { SetValue(ref _Role, value, nameof(Role)); } }
    }
}
