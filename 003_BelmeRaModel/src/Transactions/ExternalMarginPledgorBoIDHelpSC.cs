/*
 * Holds one row of a pledge lookup: firm, serial and sequence numbers, the security with its
 * quantity, both account ids, client name, pledge and expiry dates, and agreement number. Each
 * property carries a Display and a SearchGrid attribute with the same text, so a label change
 * needs both edited to stay consistent. Unlike ExternalMarginPledgeDetailsSC, the firm number has
 * no fallback and the dates are nullable with no default, so copying a row into a details record
 * must handle 0 and null there. Most property names match the details record, which lets values
 * move across by name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class ExternalMarginPledgorBoIDHelpSC: ModelBase<ExternalMarginPledgorBoIDHelpSC>
    {
        /// <summary>
        /// Returns the stored value as is, so 0 reads as 0 here, whereas the details record turns a
        /// 0 into DefaultValue.FirmNumber.
        /// </summary>
        private int _NFIRMNUMBER;
        [SearchGrid(Header = "Firm Number")]
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER 
        {
            get
            {
                return _NFIRMNUMBER;
            }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER));
            }
        }
        /// <summary>
        /// Long, 0 until assigned; ExternalMarginPledgeDetailsSC has no property of this name, so
        /// it does not carry across when copying by name.
        /// </summary>
        private long _NSERIALNO;

        [Display(Name = "Serial No")]
        [SearchGrid(Header = "Serial No")]
        public long NSERIALNO 
        {
            get
            {
                return _NSERIALNO;
            }
            set
            {
                SetValue(ref _NSERIALNO, value, nameof(NSERIALNO));
            }
        }
        /// <summary>
        /// Same name and type as the details record's sequence number, so a chosen row fills it
        /// directly.
        /// </summary>
        private long _NPLEDGESEQUENCENO;

        [Display(Name = "Sequence No.")]
        [SearchGrid(Header = "Sequence No.")]
        public long NPLEDGESEQUENCENO 
        {
            get
            {
                return _NPLEDGESEQUENCENO;
            }
            set
            {
                SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO));
            }
        }

        private string _CSECURITYTYPE;
        [Display(Name = "Security Type")]
        [SearchGrid(Header = "Security Type")]
        public string CSECURITYTYPE 
        {
            get
            {
                return _CSECURITYTYPE;
            }
            set
            {
                SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE));
            }
        }

        private string _CISINCODE;
        [Display(Name = "ISIN Code")]
        [SearchGrid(Header = "ISIN Code")]
        public string CISINCODE 
        {
            get
            {
                return _CISINCODE;
            }
            set
            {
                SetValue(ref _CISINCODE, value, nameof(CISINCODE));
            }
        }

        private string _CISINSHORTNAME;
        [Display(Name = "ISIN Name")]
        [SearchGrid(Header = "ISIN Name")]
        public string CISINSHORTNAME 
        {
            get
            {
                return _CISINSHORTNAME;
            }
            set
            {
                SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME));
            }
        }

        /// <summary>
        /// Nullable, so a row without a quantity reads null rather than 0.
        /// </summary>
        private double? _NQUANTITY;
        [Display(Name = "Quantity")]
        [SearchGrid(Header = "Quantity")]
        public double? NQUANTITY 
        {
            get
            {
                return _NQUANTITY;
            }
            set
            {
                SetValue(ref _NQUANTITY, value, nameof(NQUANTITY));
            }
        }

        private string _CPLEDGORBOID;
        [Display(Name = "Pledgor BOID")]
        [SearchGrid(Header = "Pledgor BOID")]
        public string CPLEDGORBOID 
        {
            get
            {
                return _CPLEDGORBOID;
            }
            set
            {
                SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID));
            }
        }

        private string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        [SearchGrid(Header = "Client Name")]
        public string CCLIENTNAME 
        {
            get
            {
                return _CCLIENTNAME;
            }
            set
            {
                SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME));
            }
        }

        /// <summary>
        /// Nullable here, while the details record uses non-nullable dates with defaults; copying a
        /// null pledge date across by reading .Value throws InvalidOperationException, and
        /// GetValueOrDefault() gives DateTime.MinValue instead of DefaultValue.Date.
        /// </summary>
        private DateTime? _DDATEOFPLEDGE;
        [Display(Name = "Pledge Date")]
        [SearchGrid(Header = "Pledge Date")]
        public DateTime? DDATEOFPLEDGE 
        {
            get
            {
                return _DDATEOFPLEDGE;
            }
            set
            {
                SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE));
            }
        }

        /// <summary>
        /// Null when absent, whereas the details record starts its expiry at a far-future value, so
        /// a null here needs its own handling when copied across.
        /// </summary>
        private DateTime? _DPLEDGEEXPDATE;
        [Display(Name = "Pledge Expiry Date")]
        [SearchGrid(Header = "Pledge Expiry Date")]
        public DateTime? DPLEDGEEXPDATE 
        {
            get
            {
                return _DPLEDGEEXPDATE;
            }
            set
            {
                SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE));
            }
        }

        private string _CPLEDGEEBOID;
        [Display(Name = "Pledgee BOID")]
        [SearchGrid(Header = "Pledgee BOID")]
        public string CPLEDGEEBOID 
        {
            get
            {
                return _CPLEDGEEBOID;
            }
            set
            {
                SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID));
            }
        }

        private string _CAGREEMENTNO;
        [Display(Name = "Agreement No.")]
        [SearchGrid(Header = "Agreement No.")]
        public string CAGREEMENTNO 
        {
            get
            {
                return _CAGREEMENTNO;
            }
            set
            {
                SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO));
            }
        }
    }
}
