/*
 * One power of attorney type and flag offered on the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds three string properties, CMASTERPOAFLAG, CMASTERPOATYPE and CPOAFLAGDESC, each stored
    /// in its own underscore field through SetValue of ModelBase&lt;CDSLPOAFLAGSC&gt; with the
    /// property's nameof name; none is derived from another.
    /// </summary>
    public class CDSLPOAFLAGSC : ModelBase<CDSLPOAFLAGSC>
    {
        private string _CMASTERPOAFLAG; public string CMASTERPOAFLAG { get { return _CMASTERPOAFLAG; } set { SetValue(ref _CMASTERPOAFLAG, value, nameof(CMASTERPOAFLAG)); } }
        private string _CMASTERPOATYPE; public string CMASTERPOATYPE { get { return _CMASTERPOATYPE; } set { SetValue(ref _CMASTERPOATYPE, value, nameof(CMASTERPOATYPE)); } }
        private string _CPOAFLAGDESC; public string CPOAFLAGDESC { get { return _CPOAFLAGDESC; } set { SetValue(ref _CPOAFLAGDESC, value, nameof(CPOAFLAGDESC)); } }
    }
}
