/*
 * One pin code of an imported pin code file: district, state, status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One pin code line in which every member is a string, so a pin code keeps any leading zeros
    /// and is not range-checked here.
    /// </summary>
    public class TempPinCodesSC : ImportBaseSC
    {
        private string _cPincode; public string cPincode { get { return _cPincode; } set { SetValue(ref _cPincode, value, nameof(cPincode)); } }
        /// <summary>
        /// The district code and the district name are set independently.
        /// </summary>
        private string _cDistrictCode; public string cDistrictCode { get { return _cDistrictCode; } set { SetValue(ref _cDistrictCode, value, nameof(cDistrictCode)); } }
        private string _cDistrictName; public string cDistrictName { get { return _cDistrictName; } set { SetValue(ref _cDistrictName, value, nameof(cDistrictName)); } }
        private string _cStateName; public string cStateName { get { return _cStateName; } set { SetValue(ref _cStateName, value, nameof(cStateName)); } }
        /// <summary>
        /// cPinStatus and cStatus are two separate strings, and both are apart from the inherited
        /// CRECORDSTATUS. None is set from another.
        /// </summary>
        private string _cPinStatus; public string cPinStatus { get { return _cPinStatus; } set { SetValue(ref _cPinStatus, value, nameof(cPinStatus)); } }
        private string _cStatus; public string cStatus { get { return _cStatus; } set { SetValue(ref _cStatus, value, nameof(cStatus)); } }
    }
}
