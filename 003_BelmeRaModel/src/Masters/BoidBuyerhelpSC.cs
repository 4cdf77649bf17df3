/*
 * Carries the same client, buyer, PAN and upload status fields as BenificiaryBuyerDetailsSC, plus
 * a batch number, as a bindable model. Each setter writes through SetValue with its own property
 * name.
 */
namespace BelmeRa.Model.Masters
{
    public class BoidBuyerhelpSC : ModelBase<BoidBuyerhelpSC>
    {
        /// <summary>
        /// Firm number is 0 when unset, since there is no DefaultValue fallback here.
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

        string _CUPLOADSTATUS;
        public string CUPLOADSTATUS
        {
            get { return _CUPLOADSTATUS; }
            set { SetValue(ref _CUPLOADSTATUS, value, "CUPLOADSTATUS"); }
        }

        /// <summary>
        /// Batch number is a double, not an integer, so whole batch numbers stay exact only up to
        /// 2^53, and an unset batch reads as 0.
        /// </summary>
        double _NBATCHNO ;
        public double NBATCHNO 
        {
            get { return _NBATCHNO; }
            set { SetValue(ref _NBATCHNO, value, "NBATCHNO"); }
        }



    }



}
