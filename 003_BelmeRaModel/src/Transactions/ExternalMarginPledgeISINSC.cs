/*
 * Holds one security line of a pledge: the ISIN code and short name, quantity, rate and pledge
 * value, the quantities unpledged or confiscated, and a sub-transaction number. Every property
 * writes through SetValue under its nameof name, and none is worked out from another, so a caller
 * that changes quantity or rate must set the pledge value itself. The closing block of consent,
 * UCC, segment, member and link properties matches the details record except for the exchange id
 * name.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class ExternalMarginPledgeISINSC: ModelBase<ExternalMarginPledgeISINSC>
    {
        /// <summary>
        /// Written in one-line accessor form but behaves exactly like the expanded properties
        /// below.
        /// </summary>
        private string _CIdentifier;
        [Display(Name = "CIdentifier")]
        public string CIdentifier
        {
            get { return _CIdentifier; }
            set { SetValue(ref _CIdentifier, value, nameof(CIdentifier)); }
        }
        /// <summary>
        /// A plain double that starts at 0, so a rate never loaded reads the same as a rate of 0.
        /// </summary>
        private double _CLRATE;
        [Display(Name = "CLRATE")]
        public double CLRATE
        {
            get
            {
                return _CLRATE;
            }
            set
            {
                SetValue(ref _CLRATE, value, nameof(CLRATE));
            }
        }

        private string _CISINCODE;
        [Display(Name = "cisincode")]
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

        /// <summary>
        /// Nullable so a quantity never entered reads null, distinct from 0; C# lifted arithmetic
        /// carries that through, so NQUANTITY * CLRATE is null while NQUANTITY is null.
        /// </summary>
        private double? _NQUANTITY;
        [Display(Name = "nquantity")]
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

        private string _CISINSHORTNAME;
        [Display(Name = "cisinshortname")]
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

        private int _NSUBTRANSACTION;
        [Display(Name = "nsubtransaction")]
        public int NSUBTRANSACTION 
        {
            get
            {
                return _NSUBTRANSACTION;
            }
            set
            {
                SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION));
            }
        }



        /// <summary>
        /// Stored, not derived: with NQUANTITY 100 and CLRATE 25.5 this still reads 0 until a
        /// caller assigns 2550.
        /// </summary>
        private double _NPLEDGEVALUE;
        [Display(Name = "npledgevalue")]
        public double NPLEDGEVALUE 
        {
            get
            {
                return _NPLEDGEVALUE;
            }
            set
            {
                SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE));
            }
        }

        /// <summary>
        /// Non-nullable, unlike NQUANTITY, so this and NCONFISCATEQUANTITY start at 0 and cannot
        /// express "not entered".
        /// </summary>
        private double _NUNPLEDGEQUANTITY;
        [Display(Name = "nunpledgequantity")]
        public double NUNPLEDGEQUANTITY 
        {
            get
            {
                return _NUNPLEDGEQUANTITY;
            }
            set
            {
                SetValue(ref _NUNPLEDGEQUANTITY, value, nameof(NUNPLEDGEQUANTITY));
            }
        }

        private double _NCONFISCATEQUANTITY;
        [Display(Name = "nconfiscatequantity")]
        public double NCONFISCATEQUANTITY 
        {
            get
            {
                return _NCONFISCATEQUANTITY;
            }
            set
            {
                SetValue(ref _NCONFISCATEQUANTITY, value, nameof(NCONFISCATEQUANTITY));
            }
        }
        private int _NCCID;
        [Display(Name = "NCCID")]
        public int NCCID
        {
            get
            {
                return _NCCID;
            }
            set
            {
                SetValue(ref _NCCID, value, nameof(NCCID));
            }
        }
        private int _NCONSENTFLAG;
        [Display(Name = "Flag")]
        public int NCONSENTFLAG
        {
            get
            {
                return _NCONSENTFLAG;
            }
            set
            {
                SetValue(ref _NCONSENTFLAG, value, nameof(NCONSENTFLAG));
            }
        }
        /// <summary>
        /// Named CEXCHANGEDID here while ExternalMarginPledgeDetailsSC uses CEXCHANGEID, so copying
        /// by property name skips this pair unless it is mapped explicitly.
        /// </summary>
        private string _CEXCHANGEDID;
        [Display(Name = "_CEXCHANGEDID")]
        public string CEXCHANGEDID
        {
            get
            {
                return _CEXCHANGEDID;
            }
            set
            {
                SetValue(ref _CEXCHANGEDID, value, nameof(CEXCHANGEDID));
            }
        }
        private string _CUCC;
        [Display(Name = "CUCC")]
        public string CUCC
        {
            get
            {
                return _CUCC;
            }
            set
            {
                SetValue(ref _CUCC, value, nameof(CUCC));
            }
        }
        private string _CSEGMENTCODE;
        [Display(Name = "CSEGMENTCODE")]
        public string CSEGMENTCODE
        {
            get
            {
                return _CSEGMENTCODE;
            }
            set
            {
                SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE));
            }
        }
        private string _CCMID;
        [Display(Name = "CCMID")]
        public string CCMID
        {
            get
            {
                return _CCMID;
            }
            set
            {
                SetValue(ref _CCMID, value, nameof(CCMID));
            }
        }
        private string _CTMID;
        [Display(Name = "CTMID")]
        public string CTMID
        {
            get
            {
                return _CTMID;
            }
            set
            {
                SetValue(ref _CTMID, value, nameof(CTMID));
            }
        }
        private string _CLINKSTATUS;
        [Display(Name = "CLINKSTATUS")]
        public string CLINKSTATUS
        {
            get
            {
                return _CLINKSTATUS;
            }
            set
            {
                SetValue(ref _CLINKSTATUS, value, nameof(CLINKSTATUS));
            }
        }
    }
}
