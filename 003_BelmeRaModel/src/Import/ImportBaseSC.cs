/*
 * Base of the rows read from an import file: the bindable ModelBase behaviour (SetValue, change
 * notification, property validation) shared by every import row type.
 */
namespace BelmeRa.Model.Import
{
    public class ImportBaseSC : ModelBase<ImportBaseSC>
    {
    }
}
