/*
 * Holds one bill line in a client's bill summary: bill date and number, the transaction period it
 * spans and the bill amount, alongside NFIRMNUMBER and CCLIENTBOID. Setters forward to SetValue
 * from ModelBase with the upper-case property name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class RptClBillSummarySC : ModelBase<RptClBillSummarySC>
    {
        private int _NFIRMNUMBER;
        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        private string _CCLIENTBOID;
        [Display(Name = "cclientboid")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }
        private DateTime _DBILLDATE;
        [Display(Name = "dbilldate")]
        public DateTime DBILLDATE
        {
            get { return _DBILLDATE; }
            set { SetValue(ref _DBILLDATE, value, "DBILLDATE"); }
        }
        private string _CBILLNUMBER;
        [Display(Name = "cbillnumber")]
        public string CBILLNUMBER
        {
            get { return _CBILLNUMBER; }
            set { SetValue(ref _CBILLNUMBER, value, "CBILLNUMBER"); }
        }
        /// <summary>
        /// The start and end dates are independent DateTime values; nothing here checks that
        /// DSTARTTRANSACTIONDATE is not after DENDTRANSACTIONDATE, and unset ones stay
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DSTARTTRANSACTIONDATE;
        [Display(Name = "dstarttransactiondate")]
        public DateTime DSTARTTRANSACTIONDATE
        {
            get { return _DSTARTTRANSACTIONDATE; }
            set { SetValue(ref _DSTARTTRANSACTIONDATE, value, "DSTARTTRANSACTIONDATE"); }
        }
        private DateTime _DENDTRANSACTIONDATE;
        [Display(Name = "dendtransactiondate")]
        public DateTime DENDTRANSACTIONDATE
        {
            get { return _DENDTRANSACTIONDATE; }
            set { SetValue(ref _DENDTRANSACTIONDATE, value, "DENDTRANSACTIONDATE"); }
        }
        /// <summary>
        /// NBILLAMOUNT is an int, so it holds no fraction: a source value of 1234.56 must be
        /// converted, and an explicit cast gives 1234; the largest amount it can hold is
        /// 2,147,483,647.
        /// </summary>
        private int _NBILLAMOUNT;
        [Display(Name = "nbillamount")]
        public int NBILLAMOUNT
        {
            get { return _NBILLAMOUNT; }
            set { SetValue(ref _NBILLAMOUNT, value, "NBILLAMOUNT"); }
        }
    }
}
