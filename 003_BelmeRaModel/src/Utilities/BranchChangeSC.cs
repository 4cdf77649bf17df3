/*
 * One client whose branch and family change: old and new codes. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// All six properties are strings, held as an old/new pair for the branch code and another for
    /// the family code.
    /// </summary>
    public class BranchChangeSC : ModelBase<BranchChangeSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The old and new codes are separate properties, so setting a new code never alters the
        /// old one. A record keeps both values until each is set again.
        /// </summary>
        private string _CBRANCHCODEOLD; public string CBRANCHCODEOLD { get { return _CBRANCHCODEOLD; } set { SetValue(ref _CBRANCHCODEOLD, value, nameof(CBRANCHCODEOLD)); } }
        private string _CFAMILYCODEOLD; public string CFAMILYCODEOLD { get { return _CFAMILYCODEOLD; } set { SetValue(ref _CFAMILYCODEOLD, value, nameof(CFAMILYCODEOLD)); } }
        /// <summary>
        /// CBRANCHCODENEW and CFAMILYCODENEW match ImportEntryDetailsSC in name and type, so values
        /// can be copied between the two classes one to one.
        /// </summary>
        private string _CBRANCHCODENEW; public string CBRANCHCODENEW { get { return _CBRANCHCODENEW; } set { SetValue(ref _CBRANCHCODENEW, value, nameof(CBRANCHCODENEW)); } }
        private string _CFAMILYCODENEW; public string CFAMILYCODENEW { get { return _CFAMILYCODENEW; } set { SetValue(ref _CFAMILYCODENEW, value, nameof(CFAMILYCODENEW)); } }
    }
}
