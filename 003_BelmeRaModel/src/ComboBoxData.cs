/*
 * One entry of a drop-down list: the value kept, the text shown and other details that go with it.
 */
namespace BelmeRa.Model
{
    public class ComboBoxData : ModelBase<ComboBoxData>
    {
        private string _CValueMember; public string CValueMember { get { return _CValueMember; } set { SetValue(ref _CValueMember, value, nameof(CValueMember)); } }
        private string _DisplayMember; public string DisplayMember { get { return _DisplayMember; } set { SetValue(ref _DisplayMember, value, nameof(DisplayMember)); } }
        private string _COtherDetails; public string COtherDetails { get { return _COtherDetails; } set { SetValue(ref _COtherDetails, value, nameof(COtherDetails)); } }
    }
}
