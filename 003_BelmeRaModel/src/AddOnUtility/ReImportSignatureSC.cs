/*
 * One client whose signature can be imported again. Every value goes through SetValue.
 */
namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Its three strings start as null, and each setter stores the value as given, with no trimming
    /// and no check that the client name and BO id belong together.
    /// </summary>
    public class ReImportSignatureSC : ModelBase<ReImportSignatureSC>
    {
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
    }
}
