/*
 * Carries a reduced pledge record for a search list: firm, serial and sequence numbers, the
 * security, quantity, pledgor, pledgee, pledge dates and agreement. Each property returns its
 * private field and writes through SetValue from ModelBase, passing the property's own name. Every
 * property has both a Display label and a SearchGrid header, and none sets AutoGenerateField.
 * Unlike UnPledgeSC, nothing here substitutes defaults or initializes fields, so a fresh instance
 * reads 0, null or no date throughout.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// data model for Pledge related information
    /// </summary>

   public class UnPledgeHelpSC : ModelBase<UnPledgeHelpSC>
    {
        #region enums

        /// <summary>
        /// Returns the field unchanged, so a record never given a firm number reads 0 here, whereas
        /// UnPledgeSC would return DefaultValue.FirmNumber for the same state.
        /// </summary>
        [SearchGrid(Header = "Firm Number")]
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER {
            get
            {
                return _NFIRMNUMBER;
            }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }
        /// <summary>
        /// A long that reads 0 until set, as does NPLEDGESEQUENCENO below.
        /// </summary>
        [Display(Name = "Serial No")]
        [SearchGrid(Header = "Serial No")]
        public long NSERIALNO {
             get
            {
                return _NSERIALNO;
            }
            set
            {
                SetValue(ref _NSERIALNO, value, "NSERIALNO");
            }
        }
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
                SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO");
            }
        }
        /// <summary>
        /// Security type, ISIN code and ISIN name are strings that read null until set.
        /// </summary>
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
                SetValue(ref _CSECURITYTYPE, value, "CSECURITYTYPE");
            }
        }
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
                SetValue(ref _CISINCODE, value, "CISINCODE");
            }
        }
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
                SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME");
            }
        }
        /// <summary>
        /// Nullable, so a missing quantity reads null rather than 0.
        /// </summary>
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
                SetValue(ref _NQUANTITY, value, "NQUANTITY");
            }
        }
        /// <summary>
        /// Pledgor account and client name strings; the header here reads "Client Name", while
        /// UnPledgeSC labels the same property "Pledgor BOName".
        /// </summary>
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
                SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID");
            }
        }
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
                SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
            }
        }
        /// <summary>
        /// Both pledge dates are nullable, so either can be absent.
        /// </summary>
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
                SetValue(ref _DDATEOFPLEDGE, value, "DDATEOFPLEDGE");
            }
        }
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
                SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE");
            }
        }
        /// <summary>
        /// Pledgee account and agreement number strings, null until set.
        /// </summary>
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
                SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID");
            }
        }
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
                SetValue(ref _CAGREEMENTNO, value, "CAGREEMENTNO");
            }
        }
        #endregion

        #region private
        /// <summary>
        /// None of these fields has an initializer, so each starts at its type's default.
        /// </summary>
        private int _NFIRMNUMBER;
        private long _NSERIALNO;
        private long _NPLEDGESEQUENCENO;
        private string _CSECURITYTYPE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private double? _NQUANTITY;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        private DateTime? _DDATEOFPLEDGE;
        private DateTime? _DPLEDGEEXPDATE;
        private string _CPLEDGEEBOID;
        private string _CAGREEMENTNO;

        #endregion


    }
}
