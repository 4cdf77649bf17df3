/*
 * Holds a firm number, client ID, buyer ID, buyer type, buyer PAN, PAN exemption flag and upload
 * status as a bindable model. Each setter writes through SetValue with its property name.
 */
namespace BelmeRa.Model.Masters
{
    public class BenificiaryBuyerDetailsSC : ModelBase<BenificiaryBuyerDetailsSC>
    {

        /// <summary>
        /// Firm number has no fallback here, so an unset value reads as 0.
        /// </summary>
        int _NFIRMNUMBER;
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

        /// <summary>
        /// Upload status is a free string, and the class sets no allowed values for it.
        /// </summary>
        string _CUPLOADSTATUS;
        public string CUPLOADSTATUS
        {
            get { return _CUPLOADSTATUS; }
            set { SetValue(ref _CUPLOADSTATUS, value, "CUPLOADSTATUS"); }
        }
    }

}
