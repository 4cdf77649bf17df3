/*
 * One state: codes, name, GST number and rates, and the default and service tax flags.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Holds one state row: its codes, name, GST number, GST percentages and two flags. Every
    /// property is a plain field behind ModelBase's SetValue, with the name taken from nameof so a
    /// rename carries through. The class checks nothing, so rules such as which state is the
    /// default must be kept by whoever fills and saves these objects.
    /// </summary>
    public class StateMasterSC : ModelBase<StateMasterSC>
    {
        /// <summary>
        /// CAPPLYSERVICETAX and CDEFAULTSTATE are bool despite the C prefix the other text fields
        /// use, so an unset object reads as false for both.
        /// </summary>
        private bool _CAPPLYSERVICETAX; public bool CAPPLYSERVICETAX { get { return _CAPPLYSERVICETAX; } set { SetValue(ref _CAPPLYSERVICETAX, value, nameof(CAPPLYSERVICETAX)); } }
        private string _CCDSLSTATECODE; public string CCDSLSTATECODE { get { return _CCDSLSTATECODE; } set { SetValue(ref _CCDSLSTATECODE, value, nameof(CCDSLSTATECODE)); } }
        private bool _CDEFAULTSTATE; public bool CDEFAULTSTATE { get { return _CDEFAULTSTATE; } set { SetValue(ref _CDEFAULTSTATE, value, nameof(CDEFAULTSTATE)); } }
        private string _CGSTNUMBER; public string CGSTNUMBER { get { return _CGSTNUMBER; } set { SetValue(ref _CGSTNUMBER, value, nameof(CGSTNUMBER)); } }
        private string _CGSTSTATECODE; public string CGSTSTATECODE { get { return _CGSTSTATECODE; } set { SetValue(ref _CGSTSTATECODE, value, nameof(CGSTSTATECODE)); } }
        private string _CSTATENAME; public string CSTATENAME { get { return _CSTATENAME; } set { SetValue(ref _CSTATENAME, value, nameof(CSTATENAME)); } }
        /// <summary>
        /// The GST percentages are plain doubles with no range check, so 9, 0.09 and negative
        /// values are all stored as given. They are stored independently, and no sum or split among
        /// CGST, SGST, UGST and IGST is worked out here.
        /// </summary>
        private double _NCGSTPERCENT; public double NCGSTPERCENT { get { return _NCGSTPERCENT; } set { SetValue(ref _NCGSTPERCENT, value, nameof(NCGSTPERCENT)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private double _NIGSTPERCENT; public double NIGSTPERCENT { get { return _NIGSTPERCENT; } set { SetValue(ref _NIGSTPERCENT, value, nameof(NIGSTPERCENT)); } }
        private double _NSGSTPERCENT; public double NSGSTPERCENT { get { return _NSGSTPERCENT; } set { SetValue(ref _NSGSTPERCENT, value, nameof(NSGSTPERCENT)); } }
        private int _NSTATECODE; public int NSTATECODE { get { return _NSTATECODE; } set { SetValue(ref _NSTATECODE, value, nameof(NSTATECODE)); } }
        private double _NUGSTPERCENT; public double NUGSTPERCENT { get { return _NUGSTPERCENT; } set { SetValue(ref _NUGSTPERCENT, value, nameof(NUGSTPERCENT)); } }
        /// <summary>
        /// NUNIONTERRITORY is an int rather than a bool and defaults to 0. The class does not limit
        /// it to 0 or 1.
        /// </summary>
        private int _NUNIONTERRITORY; public int NUNIONTERRITORY { get { return _NUNIONTERRITORY; } set { SetValue(ref _NUNIONTERRITORY, value, nameof(NUNIONTERRITORY)); } }
    }
}
