/*
 * Carries one imported margin confiscation request. It holds the pledgor and pledgee accounts, the
 * confiscate code and sub code, the security and quantity, the related pledge sequence number, the
 * receipt date, the maker and two status fields. Its layout mirrors the unpledge record, but it
 * has confiscate codes instead of pledge codes and a single quantity with no available, accepted
 * or excess split. Every setter writes its private field by reference through SetValue inherited
 * from ImportBaseSC.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace BelmeRa.Model.Import
{
    public class MarginConfiscateFromLDSC: ImportBaseSC
    {
        private long _nfirmnumber;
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
        /// <summary>
        /// The confiscate codes are lower-case properties while most members here are upper-case.
        /// Any code that maps by property name must use these exact spellings.
        /// </summary>
        private string _cconfiscatecode;
        [Display(Name = "Confiscate Code")]
        public string cconfiscatecode { get { return _cconfiscatecode; } set { SetValue(ref _cconfiscatecode, value); } }
        private string _cconfiscatesubcode;
        [Display(Name = "Confiscate Sub Code")]
        public string cconfiscatesubcode { get { return _cconfiscatesubcode; } set { SetValue(ref _cconfiscatesubcode, value); } }
        private string _CISINCODE;
        [Display(Name = "ISIN Code")]
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value); } }

        private string _CSECURITYTYPE;
        [Display(Name = "Security Type")]
        public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value); } }

        private double _NQUANTITY;
        [Display(Name = "Quantity")]
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value); } }

        /// <summary>
        /// A long holds sequence numbers exactly across its whole range. NSERIALNO, as a double, is
        /// exact only up to 2^53.
        /// </summary>
        private long _npledgesequenceno;
        [Display(Name = "MP/MR PRF No")]
        public long npledgesequenceno { get { return _npledgesequenceno; } set { SetValue(ref _npledgesequenceno, value); } }
        private DateTime _DDATEOFRECEIPT;
        [Display(Name = "Receipt Date ")]
        public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value); } }
        private string _CMAKER;
        [Display(Name = "Maker")]
        public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value); } }

        private string _CSTATUS;
        [Display(Name = "Status ")]
        public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value); } }
        /// <summary>
        /// The record status is kept separate from CSTATUS. Both are free strings, and no allowed
        /// values are enforced here.
        /// </summary>
        private string _CRECORDSTATUS;
        [Display(Name = "Record Status")]
        public string CRECORDSTATUS { get { return _CRECORDSTATUS; } set { SetValue(ref _CRECORDSTATUS, value, "CRECORDSTATUS "); } }
    }
}
