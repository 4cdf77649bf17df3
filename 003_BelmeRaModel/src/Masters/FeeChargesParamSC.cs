/*
 * Carries the parameters for a fee-charges import: a firm number, a file directory and import file
 * name, the fees main code and description, default and holding-check flags, an operator, an AMC
 * code, and iuact. Each property is paired with its backing field and set through SetValue under
 * its own lower-case name.
 */
using System.ServiceModel;

namespace BelmeRa.Model.Masters
{
    public class FeeChargesParamSC : ModelBase<FeeChargesParamSC>
    {
        /// <summary>
        /// No zero fallback applies here: 0 is passed on as 0.
        /// </summary>
        private int _infirmnumber;
        public int infirmnumber
        {
            get { return _infirmnumber; }
            set { SetValue(ref _infirmnumber, value, "infirmnumber"); }
        }

        private string _iuact;
        public string iuact
        {
            get { return _iuact; }
            set { SetValue(ref _iuact, value, "iuact"); }
        }

        private string _icfiledirectory;
        public string icfiledirectory
        {
            get { return _icfiledirectory; }
            set { SetValue(ref _icfiledirectory, value, "icfiledirectory"); }
        }

        private string _icimportfilename;
        public string icimportfilename
        {
            get { return _icimportfilename; }
            set { SetValue(ref _icimportfilename, value, "icimportfilename"); }
        }

        private string _icfeesmaincode;
        public string icfeesmaincode
        {
            get { return _icfeesmaincode; }
            set { SetValue(ref _icfeesmaincode, value, "icfeesmaincode"); }
        }

        private string _icfeesdescription;
        public string icfeesdescription
        {
            get { return _icfeesdescription; }
            set { SetValue(ref _icfeesdescription, value, "icfeesdescription"); }
        }

        /// <summary>
        /// Here the default and holding-check flags are integers, whereas FeeChargesMstSC keeps
        /// them as strings defaulting to "0", so values copied between the two need converting.
        /// </summary>
        private int _insetasdefault;
        public int insetasdefault
        {
            get { return _insetasdefault; }
            set { SetValue(ref _insetasdefault, value, "insetasdefault"); }
        }

        private int _inholdingcheck;
        public int inholdingcheck
        {
            get { return _inholdingcheck; }
            set { SetValue(ref _inholdingcheck, value, "inholdingcheck"); }
        }

        private string _icoperator;
        public string icoperator
        {
            get { return _icoperator; }
            set { SetValue(ref _icoperator, value, "icoperator"); }
        }

        /// <summary>
        /// The AMC code is a string here but an int NAMCCODE on the master and detail rows.
        /// </summary>
        private string _inamccode;
        public string inamccode
        {
            get { return _inamccode; }
            set { SetValue(ref _inamccode, value, "inamccode"); }
        }
    }
}
