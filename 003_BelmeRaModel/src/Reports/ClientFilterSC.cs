/*
 * One column a client report can be filtered on: its name, lookup table and column, criteria and shown value.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// ClientFilterSC describes one filterable column, and every property writes through the
    /// inherited SetValue with its nameof name. All members are strings with lower-case or
    /// underscored names, and nameof passes those exact spellings.
    /// </summary>
    public class ClientFilterSC : ModelBase<ClientFilterSC>
    {
        private string _ccriteria; public string ccriteria { get { return _ccriteria; } set { SetValue(ref _ccriteria, value, nameof(ccriteria)); } }
        /// <summary>
        /// The lookup table and lookup column are plain text. Nothing here checks that they name an
        /// existing table or column.
        /// </summary>
        private string _clookupcolumn; public string clookupcolumn { get { return _clookupcolumn; } set { SetValue(ref _clookupcolumn, value, nameof(clookupcolumn)); } }
        private string _clookuptable; public string clookuptable { get { return _clookuptable; } set { SetValue(ref _clookuptable, value, nameof(clookuptable)); } }
        private string _column_name; public string column_name { get { return _column_name; } set { SetValue(ref _column_name, value, nameof(column_name)); } }
        private string _comments; public string comments { get { return _comments; } set { SetValue(ref _comments, value, nameof(comments)); } }
        /// <summary>
        /// cqueryvalue and cshowcolumn are kept apart from ccriteria, and the class combines none
        /// of them into a query.
        /// </summary>
        private string _cqueryvalue; public string cqueryvalue { get { return _cqueryvalue; } set { SetValue(ref _cqueryvalue, value, nameof(cqueryvalue)); } }
        private string _cshowcolumn; public string cshowcolumn { get { return _cshowcolumn; } set { SetValue(ref _cshowcolumn, value, nameof(cshowcolumn)); } }
        private string _synonym_name; public string synonym_name { get { return _synonym_name; } set { SetValue(ref _synonym_name, value, nameof(synonym_name)); } }
    }
}
