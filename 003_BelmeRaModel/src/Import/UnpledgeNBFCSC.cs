/*
 * One unpledge of an imported NBFC auto-unpledge file: pledgor and pledgee, ISIN, quantity, pledge sequence
 * and agreement, import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// An unpledge row on ImportBaseSC, with each setter going through SetValue and nameof.
    /// </summary>
    public class UnpledgeNBFCSC : ImportBaseSC
    {
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// The quantity is a double, so fractional quantities are kept.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// The pledge sequence number is an int and reads 0 when not assigned. The agreement
        /// number, by contrast, is kept as text.
        /// </summary>
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
    }
}
