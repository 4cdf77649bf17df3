/*
 * One issuer of an imported issuer master file, with its import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One issuer master line keyed by the int nissuerid, which reads 0 when unset.
    /// </summary>
    public class TempIssuerSC : ImportBaseSC
    {
        private int _nissuerid; public int nissuerid { get { return _nissuerid; } set { SetValue(ref _nissuerid, value, nameof(nissuerid)); } }
        private string _cissuername; public string cissuername { get { return _cissuername; } set { SetValue(ref _cissuername, value, nameof(cissuername)); } }
        /// <summary>
        /// Contact person and designation are free text with no check here.
        /// </summary>
        private string _cContactPerson; public string cContactPerson { get { return _cContactPerson; } set { SetValue(ref _cContactPerson, value, nameof(cContactPerson)); } }
        private string _cDesignation; public string cDesignation { get { return _cDesignation; } set { SetValue(ref _cDesignation, value, nameof(cDesignation)); } }
        /// <summary>
        /// C# names are case-sensitive, so cRemarks and cRecordStatus are members of their own,
        /// apart from the inherited CREMARKS and CRECORDSTATUS. Setting one pair leaves the other
        /// pair unchanged.
        /// </summary>
        private string _cRemarks; public string cRemarks { get { return _cRemarks; } set { SetValue(ref _cRemarks, value, nameof(cRemarks)); } }
        private string _cRecordStatus; public string cRecordStatus { get { return _cRecordStatus; } set { SetValue(ref _cRecordStatus, value, nameof(cRecordStatus)); } }
    }
}
