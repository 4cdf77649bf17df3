/*
 * A firm of the LD system that a user's firm code maps to: its name and the user's firm code.
 */
namespace BelmeRa.Model.Admin
{
    public class FirmSC : ModelBase<FirmSC>
    {
        private string _cfirmname; public string cfirmname { get { return _cfirmname; } set { SetValue(ref _cfirmname, value, nameof(cfirmname)); } }
        private string _cuserfirmcode; public string cuserfirmcode { get { return _cuserfirmcode; } set { SetValue(ref _cuserfirmcode, value, nameof(cuserfirmcode)); } }
    }
}
