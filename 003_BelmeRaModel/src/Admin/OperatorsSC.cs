/*
 * An operator (database user) as the security screens list it.
 */
namespace BelmeRa.Model.Admin
{
    public class OperatorsSC : ModelBase<OperatorsSC>
    {
        private string _User; public string User { get { return _User; } set { SetValue(ref _User, value, nameof(User)); } }
    }
}
