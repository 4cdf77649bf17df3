/*
 * One row of the securities list: ISIN, short name, registrar and status.
 */
namespace BelmeRa.Model.Masters
{
    public class ISINMainSC : ModelBase<ISINMainSC>
    {
        /// <summary>
        /// Each setter passes its backing field by ref to SetValue, with the property's own name
        /// from nameof.
        /// </summary>
        private int _NISINCODE; public int NISINCODE { get { return _NISINCODE; } set { SetValue(ref _NISINCODE, value, nameof(NISINCODE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        /// <summary>
        /// Only the status code is kept here, as a string that is null until set; ISINMasterSC also
        /// carries CISINSTATUSDESC.
        /// </summary>
        private string _CISINSTATUS; public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, nameof(CISINSTATUS)); } }
        private string _CISINDESCRIPTION; public string CISINDESCRIPTION { get { return _CISINDESCRIPTION; } set { SetValue(ref _CISINDESCRIPTION, value, nameof(CISINDESCRIPTION)); } }
    }
}
