/*
 * One POA link of a BO in an imported POA link file: holder, POA ids, type, dates, status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One POA link of a BO. Every date in it is kept as a string rather than a DateTime, so no
    /// date is parsed or checked in this class, and an unset date reads as null.
    /// </summary>
    public class TempPOALinkSC : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// An int holder number, which reads 0 when unset.
        /// </summary>
        private int _NHOLDER; public int NHOLDER { get { return _NHOLDER; } set { SetValue(ref _NHOLDER, value, nameof(NHOLDER)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        /// <summary>
        /// The POA id and the master POA id are separate strings, and nothing here links one to the
        /// other.
        /// </summary>
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CPOAOPERATE; public string CPOAOPERATE { get { return _CPOAOPERATE; } set { SetValue(ref _CPOAOPERATE, value, nameof(CPOAOPERATE)); } }
        private string _CPOATYPE; public string CPOATYPE { get { return _CPOATYPE; } set { SetValue(ref _CPOATYPE, value, nameof(CPOATYPE)); } }
        /// <summary>
        /// Effective-from and effective-to are plain text, so this class does not check that the
        /// first comes before the second.
        /// </summary>
        private string _CPOAEFFECTIVEFROM; public string CPOAEFFECTIVEFROM { get { return _CPOAEFFECTIVEFROM; } set { SetValue(ref _CPOAEFFECTIVEFROM, value, nameof(CPOAEFFECTIVEFROM)); } }
        private string _CPOAEFFECTIVETO; public string CPOAEFFECTIVETO { get { return _CPOAEFFECTIVETO; } set { SetValue(ref _CPOAEFFECTIVETO, value, nameof(CPOAEFFECTIVETO)); } }
        private string _CPOAREMARKS; public string CPOAREMARKS { get { return _CPOAREMARKS; } set { SetValue(ref _CPOAREMARKS, value, nameof(CPOAREMARKS)); } }
        private string _CPOASETUPDATE; public string CPOASETUPDATE { get { return _CPOASETUPDATE; } set { SetValue(ref _CPOASETUPDATE, value, nameof(CPOASETUPDATE)); } }
        /// <summary>
        /// The POA status is its own value, apart from the inherited CRECORDSTATUS.
        /// </summary>
        private string _CPOASTATUS; public string CPOASTATUS { get { return _CPOASTATUS; } set { SetValue(ref _CPOASTATUS, value, nameof(CPOASTATUS)); } }
    }
}
