/*
 * Holds one row of a cheque deposit list: date, voucher number, account code and name, bank name,
 * cheque number, credit and voucher amounts, and a description. Like the other report models, it
 * inherits from ModelBase with itself as the type argument. Each setter forwards its backing field
 * and the property name as a string to SetValue. No property is computed from another, so
 * NCREDITAMOUNT and NVOUCHERAMOUNT stay whatever the filler sets.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class ChequeDepositListSC : ModelBase<ChequeDepositListSC>
    {
        /// <summary>
        /// A DateTime value type, so an unset date is DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime _DCASHBANKDATE;
        [Display(Name = "DCASHBANKDATE")]
        public System.DateTime DCASHBANKDATE
        {
            get { return _DCASHBANKDATE; }
            set { SetValue(ref _DCASHBANKDATE, value, "DCASHBANKDATE"); }
        }
        private string _CVOUCHERNUMBER;
        [Display(Name = "CVOUCHERNUMBER")]
        public string CVOUCHERNUMBER
        {
            get { return _CVOUCHERNUMBER; }
            set { SetValue(ref _CVOUCHERNUMBER, value, "CVOUCHERNUMBER"); }
        }
        private string _CACCOUNTCODE;
        [Display(Name = "CACCOUNTCODE")]
        public string CACCOUNTCODE
        {
            get { return _CACCOUNTCODE; }
            set { SetValue(ref _CACCOUNTCODE, value, "CACCOUNTCODE"); }
        }
        private string _CACCOUNTNAME;
        [Display(Name = "CACCOUNTNAME")]
        public string CACCOUNTNAME
        {
            get { return _CACCOUNTNAME; }
            set { SetValue(ref _CACCOUNTNAME, value, "CACCOUNTNAME"); }
        }
        private string _CDPBANKNAME;
        [Display(Name = "CDPBANKNAME")]
        public string CDPBANKNAME
        {
            get { return _CDPBANKNAME; }
            set { SetValue(ref _CDPBANKNAME, value, "CDPBANKNAME"); }
        }
        private string _CCHEQUENUMBER;
        [Display(Name = "CCHEQUENUMBER")]
        public string CCHEQUENUMBER
        {
            get { return _CCHEQUENUMBER; }
            set { SetValue(ref _CCHEQUENUMBER, value, "CCHEQUENUMBER"); }
        }
        /// <summary>
        /// Both amounts are double, so summing ten credits of 0.1 gives 0.9999999999999999 rather
        /// than 1; a list total built from these carries such rounding.
        /// </summary>
        private double _NCREDITAMOUNT;
        [Display(Name = "NCREDITAMOUNT")]
        public double NCREDITAMOUNT
        {
            get { return _NCREDITAMOUNT; }
            set { SetValue(ref _NCREDITAMOUNT, value, "NCREDITAMOUNT"); }
        }
        private double _NVOUCHERAMOUNT;
        [Display(Name = "NVOUCHERAMOUNT")]
        public double NVOUCHERAMOUNT
        {
            get { return _NVOUCHERAMOUNT; }
            set { SetValue(ref _NVOUCHERAMOUNT, value, "NVOUCHERAMOUNT"); }
        }
        private string _CENTRYDESCRIPTION;
        [Display(Name = "CENTRYDESCRIPTION")]
        public string CENTRYDESCRIPTION
        {
            get { return _CENTRYDESCRIPTION; }
            set { SetValue(ref _CENTRYDESCRIPTION, value, "CENTRYDESCRIPTION"); }
        }
    }
}
