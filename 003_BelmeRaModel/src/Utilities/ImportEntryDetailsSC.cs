/*
 * One imported branch change: client, new branch and family, and its status. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Every value goes through SetValue under its nameof name, and all five properties are
    /// strings.
    /// </summary>
    public class ImportEntryDetailsSC : ModelBase<ImportEntryDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// Only the new branch and family codes are carried, and unlike BranchChangeSC there are no
        /// old codes.
        /// </summary>
        private string _CBRANCHCODENEW; public string CBRANCHCODENEW { get { return _CBRANCHCODENEW; } set { SetValue(ref _CBRANCHCODENEW, value, nameof(CBRANCHCODENEW)); } }
        private string _CFAMILYCODENEW; public string CFAMILYCODENEW { get { return _CFAMILYCODENEW; } set { SetValue(ref _CFAMILYCODENEW, value, nameof(CFAMILYCODENEW)); } }
        /// <summary>
        /// CSTATUS is a free string with no fixed set of values enforced here.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
