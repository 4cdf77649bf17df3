/*
 * One column of an audited row: its caption and its value (new or old). Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class AuditDataValues : ModelBase<AuditDataValues>
    {
        private string _CCAPTION; public string CCAPTION { get { return _CCAPTION; } set { SetValue(ref _CCAPTION, value, nameof(CCAPTION)); } }
        private string _CCOLUMNVALUE; public string CCOLUMNVALUE { get { return _CCOLUMNVALUE; } set { SetValue(ref _CCOLUMNVALUE, value, nameof(CCOLUMNVALUE)); } }
    }
}
