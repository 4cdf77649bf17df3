/*
 * What a bulk JV import runs with: file and folder, financial year, record counts, action and
 * firm. Every value goes through SetValue.
 */

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Uses the same property pattern as BulkJVDeleteParam. File name and folder are held apart, so
    /// the full path has to be built by whoever reads them; Path.Combine(CFILEDIRECTORY,
    /// CIMPORTFILENAME) joins them without doubling a separator.
    /// </summary>
    public class BulkJVImportParam : ModelBase<BulkJVImportParam>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CIMPORTFILENAME; public string CIMPORTFILENAME { get { return _CIMPORTFILENAME; } set { SetValue(ref _CIMPORTFILENAME, value, nameof(CIMPORTFILENAME)); } }
        private string _CFILEDIRECTORY; public string CFILEDIRECTORY { get { return _CFILEDIRECTORY; } set { SetValue(ref _CFILEDIRECTORY, value, nameof(CFILEDIRECTORY)); } }
        private string _CFINYEAR; public string CFINYEAR { get { return _CFINYEAR; } set { SetValue(ref _CFINYEAR, value, nameof(CFINYEAR)); } }
        /// <summary>
        /// The record counts are strings, so arithmetic needs parsing first. For example,
        /// int.Parse("12") + int.Parse("3") gives 15, while "12" + "3" gives "123".
        /// </summary>
        private string _CSUCREC; public string CSUCREC { get { return _CSUCREC; } set { SetValue(ref _CSUCREC, value, nameof(CSUCREC)); } }
        private string _CUNSUCREC; public string CUNSUCREC { get { return _CUNSUCREC; } set { SetValue(ref _CUNSUCREC, value, nameof(CUNSUCREC)); } }
        private string _CCALLREC; public string CCALLREC { get { return _CCALLREC; } set { SetValue(ref _CCALLREC, value, nameof(CCALLREC)); } }
        /// <summary>
        /// This is a string rather than an enum, so any action value is accepted here without a
        /// check.
        /// </summary>
        private string _ICUACT; public string ICUACT { get { return _ICUACT; } set { SetValue(ref _ICUACT, value, nameof(ICUACT)); } }
    }
}
