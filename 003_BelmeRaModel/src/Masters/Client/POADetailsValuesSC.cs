/*
 * One caption and value of a power of attorney's details for export, with the master POA id it
 * belongs to.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class POADetailsValuesSC : ModelBase<POADetailsValuesSC>
    {
        private string _CCAPTION; public string CCAPTION { get { return _CCAPTION; } set { SetValue(ref _CCAPTION, value, nameof(CCAPTION)); } }
        private string _CCOLUMNVALUE; public string CCOLUMNVALUE { get { return _CCOLUMNVALUE; } set { SetValue(ref _CCOLUMNVALUE, value, nameof(CCOLUMNVALUE)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
    }
}
