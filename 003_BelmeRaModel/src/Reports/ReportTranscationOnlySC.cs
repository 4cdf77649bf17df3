/*
 * Holds one transaction line of a client's transaction-only charges: client and branch identity,
 * bill number, transaction date, billed status, debit or credit side, quantity, security, the
 * applied, manual and depository rates, fee code, status and a flag. Each property stores its
 * value in a private field and sets it through SetValue inherited from
 * ModelBase<ReportTranscationOnlySC>, passing the field by ref and the property's nameof name.
 * Nothing in the class computes, validates or cross-links values; every amount and rate is exactly
 * what the caller assigned.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class ReportTranscationOnlySC : ModelBase<ReportTranscationOnlySC>
    {

        /// <summary>
        /// The additional-charge description and NCharge are the only properties here with no
        /// Display attribute. Any label lookup finds nothing for them and must fall back on the
        /// property name.
        /// </summary>
        private string _CADDTIONALCHARGEDESC;
        public string CADDTIONALCHARGEDESC
        {
            get { return _CADDTIONALCHARGEDESC; }
            set { SetValue(ref _CADDTIONALCHARGEDESC, value, nameof(CADDTIONALCHARGEDESC)); }
        }
        private double _NCharge;
        public double NCharge
        {
            get { return _NCharge; }
            set { SetValue(ref _NCharge, value, nameof(NCharge)); }
        }

        private string _CCLIENTBOID;
        [Display(Name = "Bo Id")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); }
        }
        private int _NFIRMNUMBER;
        [Display(Name = "Firm")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); }
        }
        private string _CBRANCHCODE;
        [Display(Name = "Branch")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); }
        }
        private string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); }
        }
        /// <summary>
        /// The bill number is an int here, while the bill first-page record stores nbillnumber as a
        /// long. Copying from that one into this needs an explicit narrowing conversion.
        /// </summary>
        private int _NBILLNUMBER;
        [Display(Name = "Bill Number")]
        public int NBILLNUMBER
        {
            get { return _NBILLNUMBER; }
            set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); }
        }
        /// <summary>
        /// The transaction date is kept both as DateTime and as text under the same label. The two
        /// fields are independent, so setting one leaves the other at its default value.
        /// </summary>
        private DateTime _DTRANSACTIONDATE;
        [Display(Name = "Transaction Date")]
        public DateTime DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); }
        }
        private string _CDTRANSACTIONDATE;
        [Display(Name = "Transaction Date")]
        public string CDTRANSACTIONDATE
        {
            get { return _CDTRANSACTIONDATE; }
            set { SetValue(ref _CDTRANSACTIONDATE, value, nameof(CDTRANSACTIONDATE)); }
        }
        private string _CTRANSACTIONBILLED;
        [Display(Name = "Transaction Billed")]
        public string CTRANSACTIONBILLED
        {
            get { return _CTRANSACTIONBILLED; }
            set { SetValue(ref _CTRANSACTIONBILLED, value, nameof(CTRANSACTIONBILLED)); }
        }
        /// <summary>
        /// The debit or credit marker is free text. Nothing here limits it to particular values, so
        /// report code that branches on it must handle unexpected strings.
        /// </summary>
        private string _CDRCR;
        [Display(Name = "Dr/Cr")]
        public string CDRCR
        {
            get { return _CDRCR; }
            set { SetValue(ref _CDRCR, value, nameof(CDRCR)); }
        }
        /// <summary>
        /// The quantity is a double, so fractional values are accepted as they are.
        /// </summary>
        private double _NQUANTITY;
        [Display(Name = "Quantity")]
        public double NQUANTITY
        {
            get { return _NQUANTITY; }
            set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); }
        }
        private string _CISINCODE;
        [Display(Name = "Isin")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); }
        }
        /// <summary>
        /// Three rates are stored side by side: the rate applied, a manual rate and the depository
        /// rate. Nothing in this class chooses between them or computes a charge from them and
        /// NQUANTITY.
        /// </summary>
        private double _NRATEAPPLIED;
        [Display(Name = "Rate Applied")]
        public double NRATEAPPLIED
        {
            get { return _NRATEAPPLIED; }
            set { SetValue(ref _NRATEAPPLIED, value, nameof(NRATEAPPLIED)); }
        }
        private double _NMANUALRATE;
        [Display(Name = "Manual Rate")]
        public double NMANUALRATE
        {
            get { return _NMANUALRATE; }
            set { SetValue(ref _NMANUALRATE, value, nameof(NMANUALRATE)); }
        }
        private double _NCDSLRATEAPPLICABLE;
        [Display(Name = "CDSL Rate")]
        public double NCDSLRATEAPPLICABLE
        {
            get { return _NCDSLRATEAPPLICABLE; }
            set { SetValue(ref _NCDSLRATEAPPLICABLE, value, nameof(NCDSLRATEAPPLICABLE)); }
        }
        private string _CISINSHORTNAME;
        [Display(Name = "Isin Name")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); }
        }
        private string _CCDSLDESCRIPTION;
        [Display(Name = "CDSL Description")]
        public string CCDSLDESCRIPTION
        {
            get { return _CCDSLDESCRIPTION; }
            set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); }
        }
        private int _NFEESCODE;
        [Display(Name = "Tran Fees Code")]
        public int NFEESCODE
        {
            get { return _NFEESCODE; }
            set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); }
        }
        private string _CFEESDESCRIPTION;
        [Display(Name = "Fees Description")]
        public string CFEESDESCRIPTION
        {
            get { return _CFEESDESCRIPTION; }
            set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); }
        }
        private string _CDPSTATUSDESCRIPTION;
        [Display(Name = "DP Status")]
        public string CDPSTATUSDESCRIPTION
        {
            get { return _CDPSTATUSDESCRIPTION; }
            set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); }
        }
        /// <summary>
        /// MFLAG is a plain int whose meaning is not defined in this class. Any value, including 0,
        /// is stored as given.
        /// </summary>
        private int _MFLAG;
        [Display(Name = "Flag")]
        public int MFLAG
        {
            get { return _MFLAG; }
            set { SetValue(ref _MFLAG, value, nameof(MFLAG)); }
        }
    }
}
