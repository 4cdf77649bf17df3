/*
 * Holds a client fee description entry: a numeric fee code, its current description and a
 * replacement description, a service-tax flag kept as a string, and an additional-charges count.
 * Setters go through SetValue, and the class adds no checks of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace BelmeRa.Model.Masters
{
    public class DpClientFeeSC : ModelBase<DpClientFeeSC>
    {
        private int _NFEESCODE;
        private string _CFEESDESCRIPTION;
        private string _CNEWFEESDESCRIPTION;
        private string _CAPPLYSERVICETAX;
        private int _NADDITIONALCHARGES;

        [Display(Name = "Fees Code")]
        public int NFEESCODE
        {
            get { return _NFEESCODE; }
            set { SetValue(ref _NFEESCODE, value, "NFEESCODE"); }
        }

        [Display(Name = "Fees Description")]
        public string CFEESDESCRIPTION
        {
            get { return _CFEESDESCRIPTION; }
            set { SetValue(ref _CFEESDESCRIPTION, value, "CFEESDESCRIPTION"); }
        }

        /// <summary>
        /// Kept beside CFEESDESCRIPTION so that the current text and the new text are available
        /// together on one object.
        /// </summary>
        [Display(Name = "New Fees Description")]
        public string CNEWFEESDESCRIPTION
        {
            get { return _CNEWFEESDESCRIPTION; }
            set { SetValue(ref _CNEWFEESDESCRIPTION, value, "CNEWFEESDESCRIPTION"); }
        }

        [Display(Name = "Apply Service Tax")]
        public string CAPPLYSERVICETAX
        {
            get { return _CAPPLYSERVICETAX; }
            set { SetValue(ref _CAPPLYSERVICETAX, value, "CAPPLYSERVICETAX"); }
        }

        [Display(Name = "Additional Charges")]
        public int NADDITIONALCHARGES
        {
            get { return _NADDITIONALCHARGES; }
            set { SetValue(ref _NADDITIONALCHARGES, value, "NADDITIONALCHARGES"); }
        }
    }
}
