/*
 * Carries one imported margin unpledge request. It holds the pledge being released (parties, codes
 * and security), the quantity asked for, and the available, accepted and excess quantities beside
 * it. It also holds a firm number, a pledge sequence number, and maker and status fields. Each
 * property stores its value in its private field by reference through SetValue from ImportBaseSC,
 * and Display supplies the column label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace BelmeRa.Model.Import
{
    public class MarginUnPledgeFromLDSC: ImportBaseSC
    {
        private long _nfirmnumber;
        /// <summary>
        /// AutoGenerateField = false tells DataAnnotations-aware UI generators not to create a
        /// column for the firm number. The value stays on the record but is not shown.
        /// </summary>
        [Display(Name = "Firm", AutoGenerateField = false)]
        public long nfirmnumber { get { return _nfirmnumber; } set { SetValue(ref _nfirmnumber, value); } }
        private double _NSERIALNO;
        [Display(Name = "PRF No")]
        public double NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value); } }
        private DateTime? _DPLEDGESETUPDATE;
        [Display(Name = "Setup Date")]
        public DateTime? DPLEDGESETUPDATE { get { return _DPLEDGESETUPDATE; } set { SetValue(ref _DPLEDGESETUPDATE, value); } }
        private string _CPLEDGORBOID;
        [Display(Name = "Pledgor BO ID")]
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value); } }
        private string _CPLEDGEEBOID;
        [Display(Name = "Pledgee BO ID")]
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value); } }
        private string _CPLEDGECODE;
        [Display(Name = "Pledge Code")]
        public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value); } }
        private string _CPLEDGESUBCODE;
        [Display(Name = "Pledge Sub Code")]
        public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value); } }
        private string _CISINCODE;
        [Display(Name = "ISIN Code")]
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value); } }

        private string _CSECURITYTYPE;
        [Display(Name = "Security Type")]
        public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value); } }

        /// <summary>
        /// The available, requested, accepted and excess quantities are independent doubles. The
        /// class keeps no relation between them, and each setter accepts any double, including
        /// negatives and NaN.
        /// </summary>
        private double _NAVAILABLEQTY;
        [Display(Name = "Available Quantity")]
        public double NAVAILABLEQTY { get { return _NAVAILABLEQTY; } set { SetValue(ref _NAVAILABLEQTY, value); } }
        private double _NQUANTITY;
        [Display(Name = "Quantity")]
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value); } }
        
        private double _nacceptedqty;
        [Display(Name = "Accept Quantity")]
        public double nacceptedqty { get { return _nacceptedqty; } set { SetValue(ref _nacceptedqty, value); } }
        private double _nexcessqty;
        [Display(Name = "Excess Quantity")]
        public double nexcessqty { get { return _nexcessqty; } set { SetValue(ref _nexcessqty, value); } }
        /// <summary>
        /// This member is labelled "MP/MR PRF No" but is a long, unlike the double NSERIALNO
        /// labelled "PRF No". A long is exact across its whole range, while a double is exact only
        /// up to 2^53.
        /// </summary>
        private long _npledgesequenceno;
        [Display(Name = "MP/MR PRF No")]
        public long npledgesequenceno { get { return _npledgesequenceno; } set { SetValue(ref _npledgesequenceno, value); } }
        /// <summary>
        /// The receipt date is non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFRECEIPT;
        [Display(Name = "Receipt Date ")]
        public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value); } }
        private string _CMAKER;
        [Display(Name = "Maker")]
        public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value); } }

        private string _CSTATUS;
        [Display(Name = "Status ")]
        public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value); } }
        private string _CRECORDSTATUS;
        /// <summary>
        /// As in the pledge record, this is the only setter here that passes an explicit name to
        /// SetValue.
        /// </summary>
        [Display(Name = "Record Status")]
        public string CRECORDSTATUS { get { return _CRECORDSTATUS; } set { SetValue(ref _CRECORDSTATUS, value, "CRECORDSTATUS "); } }
    }
}
