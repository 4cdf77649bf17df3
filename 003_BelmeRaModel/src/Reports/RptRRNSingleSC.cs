/*
 * One remat request number a remat letter can be printed for, with its client or registrar.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds six values for one row, each behind a property whose setter passes the backing field
    /// by ref, the new value and the property's own nameof string to the inherited SetValue.
    /// NRRNNUMBER, NFIRMNUMBER and nrtaid are int and read 0 until assigned, while the three string
    /// properties read null until assigned.
    /// </summary>
    public class RptRRNSingleSC : ModelBase<RptRRNSingleSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private int _NRRNNUMBER; public int NRRNNUMBER { get { return _NRRNNUMBER; } set { SetValue(ref _NRRNNUMBER, value, nameof(NRRNNUMBER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _nrtaid; public int nrtaid { get { return _nrtaid; } set { SetValue(ref _nrtaid, value, nameof(nrtaid)); } }
        private string _crtafirstname; public string crtafirstname { get { return _crtafirstname; } set { SetValue(ref _crtafirstname, value, nameof(crtafirstname)); } }
    }
}
