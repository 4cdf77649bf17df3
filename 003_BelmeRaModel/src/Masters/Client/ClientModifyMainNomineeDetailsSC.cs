/*
 * The names of a client's three nominees and their guardians, as the client modification screen
 * shows them.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Keeps one client's BO id together with three guardian names and three nominee names, all
    /// plain strings with no check on length or emptiness. Each setter passes its private field by
    /// reference to the inherited SetValue, along with the property's own name from nameof, so
    /// renaming a property also renames the string it sends.
    /// </summary>
    public class ClientModifyMainNomineeDetailsSC : ModelBase<ClientModifyMainNomineeDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CGR1NAME; public string CGR1NAME { get { return _CGR1NAME; } set { SetValue(ref _CGR1NAME, value, nameof(CGR1NAME)); } }
        private string _CGR2NAME; public string CGR2NAME { get { return _CGR2NAME; } set { SetValue(ref _CGR2NAME, value, nameof(CGR2NAME)); } }
        private string _CGR3NAME; public string CGR3NAME { get { return _CGR3NAME; } set { SetValue(ref _CGR3NAME, value, nameof(CGR3NAME)); } }
        /// <summary>
        /// Nominee slots are fixed properties numbered 1 to 3 rather than a collection, so a fourth
        /// nominee would need new properties for both the nominee and its guardian.
        /// </summary>
        private string _CNOMINEE1NAME; public string CNOMINEE1NAME { get { return _CNOMINEE1NAME; } set { SetValue(ref _CNOMINEE1NAME, value, nameof(CNOMINEE1NAME)); } }
        private string _CNOMINEE2NAME; public string CNOMINEE2NAME { get { return _CNOMINEE2NAME; } set { SetValue(ref _CNOMINEE2NAME, value, nameof(CNOMINEE2NAME)); } }
        private string _CNOMINEE3NAME; public string CNOMINEE3NAME { get { return _CNOMINEE3NAME; } set { SetValue(ref _CNOMINEE3NAME, value, nameof(CNOMINEE3NAME)); } }
    }
}
