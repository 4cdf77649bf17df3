/*
 * One credit transaction shown after a holding import: BO, ISIN, quantity, counter BO and back-office client code.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Stores the values it is given and computes nothing. Each code (BO, ISIN) has a name field
    /// beside it, and the import outcome comes from the inherited CRECORDSTATUS and CREMARKS.
    /// </summary>
    public class DisplayCreadittransactionSC : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// A double, so a fractional credit quantity is kept as is.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// A plain string with no format check here, so a counter BO that was never set reads as
        /// null.
        /// </summary>
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        private string _CLDCLIENTCODD; public string CLDCLIENTCODD { get { return _CLDCLIENTCODD; } set { SetValue(ref _CLDCLIENTCODD, value, nameof(CLDCLIENTCODD)); } }
    }
}
