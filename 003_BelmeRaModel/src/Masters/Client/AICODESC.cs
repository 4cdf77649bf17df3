/*
 * One annual income code offered on the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The class holds three strings. DisplayMember is named without the C prefix its two siblings
    /// carry, so any binding by name must use these exact spellings.
    /// </summary>
    public class AICODESC : ModelBase<AICODESC>
    {
        private string _COtherDetails; public string COtherDetails { get { return _COtherDetails; } set { SetValue(ref _COtherDetails, value, nameof(COtherDetails)); } }
        private string _CValueMember; public string CValueMember { get { return _CValueMember; } set { SetValue(ref _CValueMember, value, nameof(CValueMember)); } }
        private string _DisplayMember; public string DisplayMember { get { return _DisplayMember; } set { SetValue(ref _DisplayMember, value, nameof(DisplayMember)); } }
    }
}
