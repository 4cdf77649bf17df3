/*
 * A user's settings for spreadsheet exports, stored as DataContract XML under the user
 * configuration key "ExcelSettings".
 */
namespace BelmeRa.Model
{
    public class ExcelSettingsSC : ModelBase<ExcelSettingsSC>
    {
    }
}
