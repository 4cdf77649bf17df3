/*
 * Holds one unpledge row as a set of change-notifying properties, each backed by a private field
 * declared in the private members region at the end of the class. Every getter returns its field
 * directly, and every setter passes that field by reference, the new value and a name string to
 * SetValue from the generic ModelBase base, so all writes go through that one base method. Two
 * attributes feed the screens: SearchGrid supplies a column header, and Display supplies a label
 * plus AutoGenerateField, which tells a UI that builds fields from data annotations whether to
 * generate one for the property. Only the firm number adds logic of its own, swapping in a default
 * when its field holds zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions

{
       /// <summary>
       /// Passes its own type as the type argument of ModelBase. The first few properties (CMAKER,
       /// NUNPLEDGERATE, CFEESCODE) and the confiscate, old-value and total properties near the end
       /// carry no SearchGrid attribute, so they get no grid header and exist only to carry data.
       /// </summary>
       public class UnPledgeSC : ModelBase<UnPledgeSC>
    {
        /// <summary>
        /// A plain string with no attributes; it reads null until something sets it.
        /// </summary>
        public string CMAKER
        {
            get
            {
                return _CMAKER;
            }
            set
            {
                SetValue(ref _CMAKER, value, "CMAKER");
            }
        }
        /// <summary>
        /// Nullable, so a rate that was never supplied (null) stays distinct from a rate of zero; a
        /// new record reads null.
        /// </summary>
        public Double? NUNPLEDGERATE
        {
            get
            {
                return _NUNPLEDGERATE;
            }
            set
            {
                SetValue(ref _NUNPLEDGERATE, value, "NUNPLEDGERATE");
            }
        }
        /// <summary>
        /// Non-nullable double, so an unset quantity reads 0 rather than null; its Display
        /// attribute gives a label but sets no AutoGenerateField value.
        /// </summary>
        [Display(Name = "Unpledge Quantity")]
        public double NUNPLEDGEQUANTITY
        {
            get
            {
                return _NUNPLEDGEQUANTITY;
            }
            set
            {
                SetValue(ref _NUNPLEDGEQUANTITY, value, "NUNPLEDGEQUANTITY");
            }
        }
        /// <summary>
        /// Nullable, unlike NUNPLEDGEQUANTITY above, so a new record reads null here but 0 there;
        /// code that sums or compares the two must handle the null case.
        /// </summary>
        [Display(Name = "Unpledge Quantity")]
        public Double? NUNPLEDGEVALUE
        {
            get
            {
                return _NUNPLEDGEVALUE;
            }
            set
            {
                SetValue(ref _NUNPLEDGEVALUE, value, "NUNPLEDGEVALUE");
            }
        }



        /// <summary>
        /// A plain string with no attributes, null until set.
        /// </summary>
        public string CFEESCODE
        {
            get
            {
                return _CFEESCODE;
            }
            set
            {
                SetValue(ref _CFEESCODE, value, "CFEESCODE");
            }
        }
        [SearchGrid(Header = "Firm Number")]
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get
            {
                // Treats a stored 0 as not set: a new record has 0 in the field, so it reads
                // DefaultValue.FirmNumber; after setting 5 it reads 5.
                return _NFIRMNUMBER == 0 ?
                    DefaultValue.FirmNumber : _NFIRMNUMBER;

            }
            set
            {
                // Stores the value as given, zero included; setting 0 makes the getter fall back
                // to DefaultValue.FirmNumber again, so 0 can never be read back from this
                // property.
                SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }
        /// <summary>
        /// A long that reads 0 until set; with AutoGenerateField = true it appears both as a grid
        /// column and as a generated field, as does NSERIALNO below.
        /// </summary>
        [SearchGrid(Header = "Pledge Seq No.")]
        [Display(Name = "Pledge Seq No.", AutoGenerateField = true)]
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
        [SearchGrid(Header = "Serial No.")]
        [Display(Name = "Serial No.", AutoGenerateField = true)]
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
        /// Non-nullable; its field starts at DefaultValue.Date rather than DateTime's own default,
        /// so a new record reads that date before any value is assigned.
        /// </summary>
        [SearchGrid(Header = "UnPledge Date")]
        [Display(Name = "UnPledge Date", AutoGenerateField = true)]
        public DateTime DUnPledgeDate
        {
            get
            {
                return _DUnPledgeDate;
            }
            set
            {
                SetValue(ref _DUnPledgeDate, value, "DUnPledgeDate");
            }
        }
        /// <summary>
        /// Nullable and hidden from generated fields (AutoGenerateField = false), yet still given a
        /// grid header; a new record reads null.
        /// </summary>
        [SearchGrid(Header = "UnPledge Qty")]
        [Display(Name = "UnPledge Qty", AutoGenerateField = false)]
        public Double? NUNPLEDGEQTY
        {
            get
            {
                return _NUNPLEDGEQTY;
            }
            set
            {
                SetValue(ref _NUNPLEDGEQTY, value, "NUNPLEDGEQTY");
            }
        }
        /// <summary>
        /// Security type, ISIN code and ISIN name are plain strings shown both in the grid and in
        /// generated fields; each reads null until set.
        /// </summary>
        [SearchGrid(Header = "Security Type")]
        [Display(Name = "Security Type", AutoGenerateField = true)]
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
        [SearchGrid(Header = "ISIN Code")]
        [Display(Name = "ISIN Code", AutoGenerateField = true)]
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
        [SearchGrid(Header = "ISIN Name")]
        [Display(Name = "ISIN Name", AutoGenerateField = true)]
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
        /// Nullable quantity hidden from generated fields; null here means no value was supplied,
        /// which differs from an explicit 0.
        /// </summary>
        [SearchGrid(Header = "Quantity")]
        [Display(Name = "Quantity", AutoGenerateField = false)]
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
        /// Nullable, like NQUANTITY; it is double? here but double in UnPledgeDetailsSC, so code
        /// copying between the two must decide what a null becomes.
        /// </summary>
        [SearchGrid(Header = "Available Qty")]
        [Display(Name = "Available Qty", AutoGenerateField = false)]
        public double? NAVAILABLEQTY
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
        /// Non-nullable double, so it reads 0 until set and cannot hold null.
        /// </summary>
        [SearchGrid(Header = "Pledge Value")]
        [Display(Name = "Pledge Value", AutoGenerateField = false)]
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
        /// Nullable quantity with no initializer, so a new record reads null here.
        /// </summary>
        [SearchGrid(Header = "Qty To Unpledge")]
        [Display(Name = "Qty To Unpledge",AutoGenerateField =false)]
        public double? NQUANTITYTOUNPLEDGE
        {
            get
            {
                return _NQUANTITYTOUNPLEDGE;
            }
            set
            {
                SetValue(ref _NQUANTITYTOUNPLEDGE, value, "NQUANTITYTOUNPLEDGE");
            }
        }
        /// <summary>
        /// Nullable&lt;double&gt; is the same type as double?. Its field starts at 0, not null, so
        /// a new record reads 0 here while NQUANTITYTOUNPLEDGE above reads null.
        /// </summary>
        [SearchGrid(Header = "UnPledge Value")]
        [Display(Name = "UnPledge Value", AutoGenerateField = false)]
        public Nullable<double> NVALUETOUNPLEDGE
        {
            get
            {
                return _NVALUETOUNPLEDGE;
            }
            set
            {
                SetValue(ref _NVALUETOUNPLEDGE, value, "NVALUETOUNPLEDGE");
            }
        }
        /// <summary>
        /// Pledgor account and client name are strings shown in the grid and in generated fields,
        /// null until set.
        /// </summary>
        [SearchGrid(Header = "Pledgor BOID")]
        [Display(Name = "Pledgor BOID", AutoGenerateField = true)]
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
        [SearchGrid(Header = "Pledgor BOName")]
        [Display(Name = "Pledgor BOName", AutoGenerateField = true)]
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
        /// Nullable, so a record can carry no pledge date at all; contrast DUnPledgeDate and
        /// DDATEOFRECEIPT, which always hold a date.
        /// </summary>
        [SearchGrid(Header = "Pledge Date")]
        [Display(Name = "Pledge Date", AutoGenerateField = true)]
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
        /// <summary>
        /// Nullable expiry date; null means no expiry date was supplied.
        /// </summary>
        [SearchGrid(Header = "Expiry Date")]
        [Display(Name = "Expiry Date", AutoGenerateField = true)]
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
        /// Pledgee account string, shown in the grid and in generated fields.
        /// </summary>
        [SearchGrid(Header = "Pledgee BOID")]
        [Display(Name = "Pledgee BOID", AutoGenerateField = true)]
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
        /// An int, while the similar NPLEDGESUBTRAN further down is a long; values moved between
        /// them must stay within int range.
        /// </summary>
        [SearchGrid(Header = "SubTransaction")]
        [Display(Name = "SubTransaction", AutoGenerateField = false)]
        public int NUNPLEDGESUBTRANSACTION
        {
            get
            {
                return _NUNPLEDGESUBTRANSACTION;
            }
            set
            {
                SetValue(ref _NUNPLEDGESUBTRANSACTION, value, "NUNPLEDGESUBTRANSACTION");
            }
        }
        /// <summary>
        /// Agreement number, pledge type and pledge subtype are strings hidden from generated
        /// fields and null until set.
        /// </summary>
        [SearchGrid(Header = "Agreement No")]
        [Display(Name = "Agreement No", AutoGenerateField = false)]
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
        [SearchGrid(Header = "Pledge Type")]
        [Display(Name = "Pledge Type", AutoGenerateField = false)]
        public string CPLEDGETYPE
        {
            get
            {
                return _CPLEDGETYPE;
            }
            set
            {
                SetValue(ref _CPLEDGETYPE, value, "CPLEDGETYPE");
            }
        }
        [SearchGrid(Header = "Pledge SubType")]
        [Display(Name = "Available Qty", AutoGenerateField = false)]
        public string CPLEDGESUBTYPE
        {
            get
            {
                return _CPLEDGESUBTYPE;
            }
            set
            {
                SetValue(ref _CPLEDGESUBTYPE, value, "CPLEDGESUBTYPE");
            }
        }
        /// <summary>
        /// Slip number and remarks are free strings kept only for grid display and binding.
        /// </summary>
        [SearchGrid(Header = "Internal Slip No.")]
        [Display(Name = "Internal Slip No.", AutoGenerateField = false)]
        public string CINTERNALSLIPNO
        {
            get
            {
                return _CINTERNALSLIPNO;
            }
            set
            {
                SetValue(ref _CINTERNALSLIPNO, value, "CINTERNALSLIPNO");
            }
        }
        [SearchGrid(Header = "Remarks")]
        [Display(Name = "Remarks", AutoGenerateField = false)]
        public string CREMARKS
        {
            get
            {
                return _CREMARKS;
            }
            set
            {
                SetValue(ref _CREMARKS, value, "CREMARKS");
            }
        }
        /// <summary>
        /// Pledge sub code and pledge code are strings, null until set.
        /// </summary>
        [SearchGrid(Header = "Pledge Sub Code")]
        [Display(Name = "Pledge Sub Code", AutoGenerateField = false)]
        public string CPLEDGESUBCODE
        {
            get
            {
                return _CPLEDGESUBCODE;
            }
            set
            {
                SetValue(ref _CPLEDGESUBCODE, value, "CPLEDGESUBCODE");
            }
        }
        [SearchGrid(Header = "Pledge Code")]
        [Display(Name = "Pledge Code", AutoGenerateField = false)]
        public string CPLEDGECODE
        {
            get
            {
                return _CPLEDGECODE;
            }
            set
            {
                SetValue(ref _CPLEDGECODE, value, "CPLEDGECODE");
            }
        }
        /// <summary>
        /// Nullable&lt;DateTime&gt; is the same type as DateTime?, so this date can be absent, like
        /// DDATEOFPLEDGE.
        /// </summary>
        [SearchGrid(Header = "Transaction Date")]
        [Display(Name = "Transaction Date", AutoGenerateField = false)]
        public Nullable<DateTime> DTRANSACTIONDATE
        {
            get
            {
                return _DTRANSACTIONDATE;
            }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");
            }
        }
        /// <summary>
        /// Status and remarks strings for CUNPLAR, shown only in the grid.
        /// </summary>
        [SearchGrid(Header = "UnPl Status")]
        [Display(Name = "UnPl Status", AutoGenerateField = false)]
        public string CUNPLARSTATUS
        {
            get
            {
                return _CUNPLARSTATUS;
            }
            set
            {
                SetValue(ref _CUNPLARSTATUS, value, "CUNPLARSTATUS");
            }
        }
        [SearchGrid(Header = "UnPl Remarks")]
        [Display(Name = "UnPl Remarks", AutoGenerateField = false)]
        public string CUNPLARREMARKS
        {
            get
            {
                return _CUNPLARREMARKS;
            }
            set
            {
                SetValue(ref _CUNPLARREMARKS, value, "CUNPLARREMARKS");
            }
        }
        /// <summary>
        /// Non-nullable; its field starts at DefaultValue.Date, so a new record reads that date
        /// instead of DateTime's own default.
        /// </summary>
        [SearchGrid(Header = "Receipt Date")]
        [Display(Name = "Receipt Date", AutoGenerateField = false)]
        public DateTime DDATEOFRECEIPT
        {
            get
            {
                return _DDATEOFRECEIPT;
            }
            set
            {
                SetValue(ref _DDATEOFRECEIPT, value, "DDATEOFRECEIPT");
            }
        }
        /// <summary>
        /// Nullable pledge quantity, null until set.
        /// </summary>
        [SearchGrid(Header = "Pledge Qty")]
        [Display(Name = "Pledge Qty", AutoGenerateField = false)]
        public Double? NPLEDGEQTY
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
        /// Pledge status as a free string; no values are checked here.
        /// </summary>
        [SearchGrid(Header = "Pledge Status")]
        [Display(Name = "Pledge Status", AutoGenerateField = false)]
        public string CPLEDGESTATUS
        {
            get
            {
                return _CPLEDGESTATUS;
            }
            set
            {
                SetValue(ref _CPLEDGESTATUS, value, "CPLEDGESTATUS");
            }
        }
        /// <summary>
        /// Nullable, separate from NUNPLEDGEQTY; the two are stored independently, and setting one
        /// never changes the other.
        /// </summary>
        [SearchGrid(Header = "UnPledge Qty Temp")]
        [Display(Name = "UnPledge Qty Temp", AutoGenerateField = false)]
        public Double? NUNPLEDGEQTYTEMP
        {
            get
            {
                return _NUNPLEDGEQTYTEMP;
            }
            set
            {
                SetValue(ref _NUNPLEDGEQTYTEMP, value, "NUNPLEDGEQTYTEMP");
            }
        }
        /// <summary>
        /// Nullable, read null until set.
        /// </summary>
        [SearchGrid(Header = "Available Qty Value")]
        [Display(Name = "Available Qty Value", AutoGenerateField = false)]
        public double? NAVLQTYVAL
        {
            get
            {
                return _NAVLQTYVAL;
            }
            set
            {
                SetValue(ref _NAVLQTYVAL, value, "NAVLQTYVAL");
            }
        }
        /// <summary>
        /// A long, wider than the int NUNPLEDGESUBTRANSACTION above.
        /// </summary>
        [SearchGrid(Header = "Pledge SubTransaction")]
        [Display(Name = "Pledge SubTransaction", AutoGenerateField = false)]
        public long NPLEDGESUBTRAN
        {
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
        /// Non-nullable double, reads 0 until set.
        /// </summary>
        [SearchGrid(Header = "Old Quantity")]
        [Display(Name = "Pledge SubTransaction", AutoGenerateField = false)]
        public double NOLDQUANTITY
        {
            get
            {
                return _NOLDQUANTITY;
            }
            set
            {
                SetValue(ref _NOLDQUANTITY, value, "NOLDQUANTITY");
            }
        }
        /// <summary>
        /// No attributes, so it gets no grid column or label; it reads 0 until set.
        /// </summary>
        public double NCONFISCATEQTY
        {
            get
            {
                return _NCONFISCATEQTY;
            }
            set
            {
                SetValue(ref _NCONFISCATEQTY, value, "NCONFISCATEQTY");
            }
        }
        /// <summary>
        /// Non-nullable counterpart of the nullable NUNPLEDGEVALUE; each keeps its own field.
        /// </summary>
        public double NUNPLEDGEVALUEOLD
        {
            get
            {
                return _NUNPLEDGEVALUEOLD;
            }
            set
            {
                SetValue(ref _NUNPLEDGEVALUEOLD, value, "NUNPLEDGEVALUEOLD");
            }
        }
        /// <summary>
        /// Non-nullable total with no attributes, 0 until set.
        /// </summary>
        public double NTOTUNPLEDGEQUANTITY
        {
            get
            {
                return _NTOTUNPLEDGEQUANTITY;
            }
            set
            {
                SetValue(ref _NTOTUNPLEDGEQUANTITY, value, "NTOTUNPLEDGEQUANTITY");
            }
        }

        /// <summary>
        /// The Display label is the property name itself, so any UI generated from it shows the raw
        /// name.
        /// </summary>
        [Display(Name = "NTOTCONFISCATEQUANTITY")]
        public double NTOTCONFISCATEQUANTITY
        {
            get
            {
                return _NTOTCONFISCATEQUANTITY;
            }
            set
            {
                SetValue(ref _NTOTCONFISCATEQUANTITY, value, "NTOTCONFISCATEQUANTITY");
            }
        }

        #region private members
        /// <summary>
        /// Read only by the getters above and written only through SetValue. Fields without an
        /// initializer start at their type's default (0 for numbers, null for strings and nullable
        /// types); only the two dates and NVALUETOUNPLEDGE are given other starting values.
        /// </summary>
        private double _NTOTCONFISCATEQUANTITY;
        private double _NTOTUNPLEDGEQUANTITY;
        private double _NUNPLEDGEQUANTITY;
        private double? _NUNPLEDGEVALUE;
        /// <summary>
        /// Starts at DefaultValue.Date so DUnPledgeDate never reads DateTime's own default on a new
        /// record.
        /// </summary>
        private DateTime _DUnPledgeDate = DefaultValue.Date;
        /// <summary>
        /// Starts at 0 rather than null, so NVALUETOUNPLEDGE reads 0 until it is set.
        /// </summary>
        private double? _NVALUETOUNPLEDGE = 0;
        private long _NSERIALNO;
        private long _NPLEDGESEQUENCENO;
        private string _CSECURITYTYPE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private double? _NQUANTITY;
        private double? _NAVAILABLEQTY;
        private double _NPLEDGEVALUE;
        private double? _NQUANTITYTOUNPLEDGE;
        private double? _NUNPLEDGEQTY;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        private DateTime? _DDATEOFPLEDGE;
        private DateTime? _DPLEDGEEXPDATE;
        private string _CPLEDGEEBOID;
        private int _NUNPLEDGESUBTRANSACTION;
        private string _CAGREEMENTNO;
        private string _CPLEDGETYPE;
        private string _CPLEDGESUBTYPE;
        private string _CINTERNALSLIPNO;
        private string _CREMARKS;
        private int _NFIRMNUMBER;
        private string _CPLEDGECODE;
        private string _CPLEDGESUBCODE;
        private DateTime? _DTRANSACTIONDATE;
        private string _CUNPLARSTATUS;
        private string _CUNPLARREMARKS;
        /// <summary>
        /// Starts at DefaultValue.Date, matching the unpledge date field.
        /// </summary>
        private DateTime _DDATEOFRECEIPT = DefaultValue.Date;
        private double? _NPLEDGEQTY;
        private string _CPLEDGESTATUS;
        private double? _NAVLQTYVAL;
        private double? _NUNPLEDGEQTYTEMP;
        private long _NPLEDGESUBTRAN;
        private double _NOLDQUANTITY;
        private double _NCONFISCATEQTY;
        private double _NUNPLEDGEVALUEOLD;
        private string _CFEESCODE;
        private double? _NUNPLEDGERATE;
        private string _CMAKER;


        #endregion
    }
}
