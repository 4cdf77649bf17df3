/*
 * Holds a client ID and name with a buyer ID, buyer type, buyer PAN, PAN exemption flag and upload
 * status as a bindable model. Every setter writes through SetValue with its property name.
 */
namespace BelmeRa.Model.Masters
{
    public class BenificiaryBuyerDetailsLogSC : ModelBase<BenificiaryBuyerDetailsLogSC>
    {
        /// <summary>
        /// Firm number has no fallback here, so an unset value stays 0.
        /// </summary>
        int _NFIRMNUMBER ;
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        string _CCLIENTBOID;
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        /// <summary>
        /// Client name is the one field this class has beyond BenificiaryBuyerDetailsSC, whose
        /// other properties match it name for name.
        /// </summary>
        string _CCLIENTNAME;
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        string _CBUYERBOID;
        public string CBUYERBOID
        {
            get { return _CBUYERBOID; }
            set { SetValue(ref _CBUYERBOID, value, "CBUYERBOID"); }
        }

        string _CBUYERBOTYPE;
        public string CBUYERBOTYPE
        {
            get { return _CBUYERBOTYPE; }
            set { SetValue(ref _CBUYERBOTYPE, value, "CBUYERBOTYPE"); }
        }

        /// <summary>
        /// Exemption flag and PAN are separate strings, and nothing here checks one against the
        /// other.
        /// </summary>
        string _CBUYERPANEXMPTIONFLAG;
        public string CBUYERPANEXMPTIONFLAG
        {
            get { return _CBUYERPANEXMPTIONFLAG; }
            set { SetValue(ref _CBUYERPANEXMPTIONFLAG, value, "CBUYERPANEXMPTIONFLAG"); }
        }

        string _CBUYERPAN;
        public string CBUYERPAN
        {
            get { return _CBUYERPAN; }
            set { SetValue(ref _CBUYERPAN, value, "CBUYERPAN"); }
        }

        string _CUPLOADSTATUS;
        public string CUPLOADSTATUS
        {
            get { return _CUPLOADSTATUS; }
            set { SetValue(ref _CUPLOADSTATUS, value, "CUPLOADSTATUS"); }
        }
    }
}
