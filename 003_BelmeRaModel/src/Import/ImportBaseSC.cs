/*
 * Base of the rows read from an import file: the bindable ModelBase behaviour (SetValue, change
 * notification, property validation) shared by every import row type, and what the import made of
 * the row: its record status and the remarks.
 */
namespace BelmeRa.Model.Import
{
    public class ImportBaseSC : ModelBase<ImportBaseSC>
    {
        private string _CRECORDSTATUS; public string CRECORDSTATUS { get { return _CRECORDSTATUS; } set { SetValue(ref _CRECORDSTATUS, value, nameof(CRECORDSTATUS)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
    }
}
