/*
 * One certificate of a client's demat request: folio, certificate number and distinctive range.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// CDRFNUMBER is the same string property that DematSetupSC and DematRejectDetSC carry, so
    /// certificate rows can be grouped with those rows by equal values.
    /// </summary>
    public class DematSetupDetSC : ModelBase<DematSetupDetSC>
    {
        private string _CCERTIFICATENUMBER; public string CCERTIFICATENUMBER { get { return _CCERTIFICATENUMBER; } set { SetValue(ref _CCERTIFICATENUMBER, value, nameof(CCERTIFICATENUMBER)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        /// <summary>
        /// Both distinctive-number bounds are int despite the C prefix of their names, so each end
        /// is limited to the Int32 range and text input must be parsed before assignment. NQUANTITY
        /// and NDEMATACCEPTEDQTY below are double, so they are not tied to the int range here.
        /// </summary>
        private int _CENDDISTINCTIVENO; public int CENDDISTINCTIVENO { get { return _CENDDISTINCTIVENO; } set { SetValue(ref _CENDDISTINCTIVENO, value, nameof(CENDDISTINCTIVENO)); } }
        private string _CFOLIONUMBER; public string CFOLIONUMBER { get { return _CFOLIONUMBER; } set { SetValue(ref _CFOLIONUMBER, value, nameof(CFOLIONUMBER)); } }
        private int _CSTARTDISTINCTIVENO; public int CSTARTDISTINCTIVENO { get { return _CSTARTDISTINCTIVENO; } set { SetValue(ref _CSTARTDISTINCTIVENO, value, nameof(CSTARTDISTINCTIVENO)); } }
        private double _NDEMATACCEPTEDQTY; public double NDEMATACCEPTEDQTY { get { return _NDEMATACCEPTEDQTY; } set { SetValue(ref _NDEMATACCEPTEDQTY, value, nameof(NDEMATACCEPTEDQTY)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
