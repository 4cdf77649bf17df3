/*
 * Holds the detail of one pledge: sequence and serial numbers, pledgor and pledgee accounts, the
 * security, pledged quantity and value, available quantity, subtransaction numbers, confiscated
 * and unpledged totals, and a description. Each getter returns a private field, and each setter
 * passes that field by reference to SetValue from ModelBase along with the property's name. Most
 * Display labels are the raw property names. Several properties share names with UnPledgeSC but
 * differ in type or spelling, so code that moves values between the two models must handle each
 * pair explicitly.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// data model for Pledge related Details information
    /// </summary>

   public class UnPledgeDetailsSC: ModelBase<UnPledgeDetailsSC>
    {
        #region enums
        /// <summary>
        /// Named NSEQUENCENO here but NPLEDGESEQUENCENO in the other two models, so any copy that
        /// matches properties by name will not pair them.
        /// </summary>
        [Display(Name = "NSEQUENCENO")]
        /// <summary>
        /// NSEQEUENCENO
        /// </summary>
        public long NSEQUENCENO
        {
            get
            {
                return _NSEQUENCENO;
            }
            set
            {
                SetValue(ref _NSEQUENCENO, value, "NSEQUENCENO");
            }
        }
        /// <summary>
        /// A long that reads 0 until set.
        /// </summary>
        [Display(Name = "NSERIALNO")]
        /// <summary>
        /// NSERIALNO
        /// </summary>
        public long NSERIALNO
        {
            get
            {
                return _NSERIALNO;
            }
            set
            {
                SetValue(ref _NSERIALNO, value, "NSERIALNO");
            }
        }

        /// <summary>
        /// Pledgor account and client name are strings that read null until set.
        /// </summary>
        [Display(Name = "CPLEDGORBOID")]
        /// <summary>
        /// CPLEDGORBOID
        /// </summary>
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

        [Display(Name = "CCLIENTNAME")]
        /// <summary>
        /// CCLIENTNAME
        /// </summary>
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
        /// Both pledge dates are nullable, so either may be absent.
        /// </summary>
        [Display(Name = "DDATEOFPLEDGE")]
        /// <summary>
        /// DDATEOFPLEDGE
        /// </summary>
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

        [Display(Name = "DPLEDGEEXPDATE")]
        /// <summary>
        /// DPLEDGEEXPDATE
        /// </summary>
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
        /// Pledgee account string, null until set.
        /// </summary>
        [Display(Name = "CPLEDGEEBOID")]
        /// <summary>
        /// CPLEDGEEBOID
        /// </summary>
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

        /// <summary>
        /// ISIN code and short name strings, null until set.
        /// </summary>
        [Display(Name = "CISINCODE")]
        /// <summary>
        /// CISINCODE
        /// </summary>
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

        [Display(Name = "CISINSHORTNAME")]
        /// <summary>
        /// CISINSHORTNAME
        /// </summary>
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
        /// Nullable, so an unknown pledged quantity reads null, while NAVAILABLEQTY below cannot be
        /// null.
        /// </summary>
        [Display(Name = "NPLEDGEQTY")]
        /// <summary>
        /// NPLEDGEQTY
        /// </summary>
        public double? NPLEDGEQTY
        {
            get
            {
                return _NPLEDGEQTY;
            }
            set
            {
                SetValue(ref _NPLEDGEQTY, value, "NPLEDGEQTY");
            }
        }

        /// <summary>
        /// Non-nullable double that reads 0 until set.
        /// </summary>
        [Display(Name = "NPLEDGEVALUE")]
        /// <summary>
        /// NPLEDGEVALUE
        /// </summary>
        public double NPLEDGEVALUE
        {
            get
            {
                return _NPLEDGEVALUE;
            }
            set
            {
                SetValue(ref _NPLEDGEVALUE, value, "NPLEDGEVALUE");
            }
        }

        /// <summary>
        /// Security type and agreement number are strings, null until set.
        /// </summary>
        [Display(Name = "CSECURITYTYPE")]
        /// <summary>
        /// CSECURITYTYPE
        /// </summary>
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

        [Display(Name = "CAGREEMENTNO")]
        /// <summary>
        /// CAGREEMENTNO
        /// </summary>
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
        /// <summary>
        /// A double here but a double? in UnPledgeSC, so a null coming from that model has to be
        /// turned into a number before it can be stored here.
        /// </summary>
        [Display(Name = "NAVAILABLEQTY")]
        /// <summary>
        /// NAVAILABLEQTY
        /// </summary>
        public double NAVAILABLEQTY
        {
            get
            {
                return _NAVAILABLEQTY;
            }
            set
            {
                SetValue(ref _NAVAILABLEQTY, value, "NAVAILABLEQTY");
            }
        }
        /// <summary>
        /// NSUBTRANSACTION
        /// </summary>
        [Display(Name = "NSUBTRANSACTION")]
        public int NSUBTRANSACTION
        {
            // Returns an int that reads 0 until set; NPLEDGESUBTRAN below is a long, matching the
            // int NUNPLEDGESUBTRANSACTION and long NPLEDGESUBTRAN in UnPledgeSC.
            get
            {
                return _NSUBTRANSACTION;
            }
            set
            {
                SetValue(ref _NSUBTRANSACTION, value, "NSUBTRANSACTION");
            }
        }
        /// <summary>
        /// NPLEDGESUBTRAN
        /// </summary>
        [Display(Name = "NPLEDGESUBTRAN")]
        public long NPLEDGESUBTRAN
        {
            // A long subtransaction number that reads 0 until set.
            get
            {
                return _NPLEDGESUBTRAN;
            }
            set
            {
                SetValue(ref _NPLEDGESUBTRAN, value, "NPLEDGESUBTRAN");
            }
        }
        /// <summary>
        /// NTOTCONFISCATEQUANTITY
        /// </summary>
        [Display(Name = "NTOTCONFISCATEQUANTITY")]
        public double NTOTCONFISCATEQUANTITY
        {
            // Same name and type as NTOTCONFISCATEQUANTITY in UnPledgeSC, so a name-based copy
            // pairs them directly.
            get
            {
                return _NTOTCONFISCATEQUANTITY;
            }
            set
            {
                SetValue(ref _NTOTCONFISCATEQUANTITY, value, "NTOTCONFISCATEQUANTITY");
            }
        }
        /// <summary>
        /// NTOTUNPLEDGEQTY
        /// </summary>
        [Display(Name = "Total Unpledge Quantity")]
        public double NTOTUNPLEDGEQTY
        {
            // Named NTOTUNPLEDGEQTY here but NTOTUNPLEDGEQUANTITY in UnPledgeSC, so a name-based
            // copy will not carry this total across.
            get
            {
                return _NTOTUNPLEDGEQTY;
            }
            set
            {
                SetValue(ref _NTOTUNPLEDGEQTY, value, "NTOTUNPLEDGEQTY");
            }
        }
        /// <summary>
        /// cpledgedesc
        /// </summary>
        [Display(Name = "cpledgedesc")]
        public string cpledgedesc
        {
            // The only lower-case property name in these models; SetValue receives it in the same
            // lower-case form, so bindings must use that exact spelling.
            get
            {
                return _cpledgedesc;
            }
            set
            {
                SetValue(ref _cpledgedesc, value, "cpledgedesc");
            }
        }
        #endregion

        #region private
        /// <summary>
        /// No initializers, so numbers start at 0 and strings and nullable values start at null.
        /// </summary>
        private long _NSERIALNO;
        private long _NSEQUENCENO;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        private DateTime? _DDATEOFPLEDGE;
        private DateTime? _DPLEDGEEXPDATE;
        private string _CPLEDGEEBOID;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private double? _NPLEDGEQTY;
        private double _NPLEDGEVALUE;
        private string _CSECURITYTYPE;
        private string _CAGREEMENTNO;
        private double _NAVAILABLEQTY;
        private int _NSUBTRANSACTION;
        private long _NPLEDGESUBTRAN;
        private double _NTOTCONFISCATEQUANTITY;
        private double _NTOTUNPLEDGEQTY;
        private string _cpledgedesc;
        #endregion


    }
}
