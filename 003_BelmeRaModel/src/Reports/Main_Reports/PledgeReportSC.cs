/*
 * Holds the pledge report's filter parameters and the row shapes for its internal and external
 * variants. PledgeReportsParam extends the shared report base with one extra switch.
 * InternalPledgeReportSC and ExternalPledgeReportSC are parallel bindable rows whose writes go
 * through the inherited SetValue with the property name as a string. The two row classes share no
 * base other than ModelBase, so a change to one is not carried over to the other. Quantities and
 * sequence numbers are nullable, which lets a missing value be told apart from zero, while dates
 * are not.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Adds only IsPledgeSetupDate to what ReportBaseSC already carries. Being a bool, it starts as
    /// false, so a caller that never sets it passes false.
    /// </summary>
    public class PledgeReportsParam:ReportBaseSC
    {
        private bool _IsPledgeSetupDate;
        public bool IsPledgeSetupDate
        {
            // Unlike the row properties below, this one has no Display attribute; putting the
            // setter before the getter has no effect.
            set { SetValue(ref _IsPledgeSetupDate, value, "IsPledgeSetupDate"); }
            get { return _IsPledgeSetupDate; }
        }

    }

    /// <summary>
    /// One row of the internal pledge report. Its Display names are readable column captions rather
    /// than copies of the property names.
    /// </summary>
    public class InternalPledgeReportSC : ModelBase<InternalPledgeReportSC>
    {
        private DateTime _DINWARDDATE;
        [Display(Name = "Date")]
        public DateTime DINWARDDATE
        {
            set { SetValue(ref _DINWARDDATE, value, "DINWARDDATE"); }
            get { return _DINWARDDATE; }
        }

        /// <summary>
        /// long? lets a row with no sequence number hold null instead of 0.
        /// </summary>
        private long? _NPLEDGESEQUENCENO;
        [Display(Name = "Sequence No.")]
        public long? NPLEDGESEQUENCENO
        {
            set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); }
            get { return _NPLEDGESEQUENCENO; }
        }

        private string _CISINCODE;
        [Display(Name = "ISIN")]
        public string CISINCODE
        {
            set { SetValue(ref _CISINCODE, value, "CISINCODE"); }
            get { return _CISINCODE; }
        }

        private string _CISINSHORTNAME;
        [Display(Name = "Script Name")]
        public string CISINSHORTNAME
        {
            set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); }
            get { return _CISINSHORTNAME; }
        }

        private string _CPLEDGORBOID;
        [Display(Name = "Pledgor BOID")]
        public string CPLEDGORBOID
        {
            set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); }
            get { return _CPLEDGORBOID; }
        }

        private string _CPLEDGEEBOID;
        [Display(Name = "Pledgee BOID")]
        public string CPLEDGEEBOID
        {
            set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); }
            get { return _CPLEDGEEBOID; }
        }

        /// <summary>
        /// DPLEDGEEXPDATE is a plain DateTime, so a missing expiry date reads as DateTime.MinValue,
        /// not null, unlike the nullable quantities below.
        /// </summary>
        private DateTime _DPLEDGEEXPDATE;
        [Display(Name = "Expiry Date")]
        public DateTime DPLEDGEEXPDATE
        {
            set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); }
            get { return _DPLEDGEEXPDATE; }
        }

        /// <summary>
        /// CPLEDGEDESC carries the caption Status; the external row uses the same caption on a
        /// property named CSTATUS.
        /// </summary>
        private string _CPLEDGEDESC;
        [Display(Name = "Status")]
        public string CPLEDGEDESC
        {
            set { SetValue(ref _CPLEDGEDESC, value, "CPLEDGEDESC"); }
            get { return _CPLEDGEDESC; }
        }

        /// <summary>
        /// The four quantity fields are double?, so null and 0 are different values. Lifted
        /// arithmetic on them returns null when either operand is null: NTOTPLEDGE 100 minus a null
        /// NTOTUNPLEDGE gives null, not 100.
        /// </summary>
        private double? _NTOTPLEDGE;
        [Display(Name = "Pledge Quantity")]
        public double? NTOTPLEDGE
        {
            set { SetValue(ref _NTOTPLEDGE, value, "NTOTPLEDGE"); }
            get { return _NTOTPLEDGE; }
        }

        private double? _NTOTUNPLEDGE;
        [Display(Name = "Unpledge Quantity")]
        public double? NTOTUNPLEDGE
        {
            set { SetValue(ref _NTOTUNPLEDGE, value, "NTOTUNPLEDGE"); }
            get { return _NTOTUNPLEDGE; }
        }

        private double? _NTOTCONFISCATE;
        [Display(Name = "Confiscate Quantity")]
        public double? NTOTCONFISCATE
        {
            set { SetValue(ref _NTOTCONFISCATE, value, "NTOTCONFISCATE"); }
            get { return _NTOTCONFISCATE; }
        }

        /// <summary>
        /// NTOTBAL is stored, not computed from the other three quantities in this class.
        /// </summary>
        private double? _NTOTBAL;
        [Display(Name = "Balance Quantity")]
        public double? NTOTBAL
        {
            set { SetValue(ref _NTOTBAL, value, "NTOTBAL"); }
            get { return _NTOTBAL; }
        }
    }
    /// <summary>
    /// The external row matches the internal one field for field, except that its date is DDATE
    /// instead of DINWARDDATE and its status text is CSTATUS instead of CPLEDGEDESC. Code that maps
    /// rows by property name must handle both spellings.
    /// </summary>
    public class ExternalPledgeReportSC : ModelBase<ExternalPledgeReportSC>
    {
        private DateTime _DDATE;
        [Display(Name = "Date")]
        public DateTime DDATE
        {
            set { SetValue(ref _DDATE, value, "DDATE"); }
            get { return _DDATE; }
        }

        private long? _NPLEDGESEQUENCENO;
        [Display(Name = "Sequence No")]
        public long? NPLEDGESEQUENCENO
        {
            set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); }
            get { return _NPLEDGESEQUENCENO; }
        }

        private string _CISINCODE;
        [Display(Name = "ISIN")]
        public string CISINCODE
        {
            set { SetValue(ref _CISINCODE, value, "CISINCODE"); }
            get { return _CISINCODE; }
        }

        private string _CISINSHORTNAME;
        [Display(Name = " Script Name")]
        public string CISINSHORTNAME
        {
            set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); }
            get { return _CISINSHORTNAME; }
        }

        private string _CPLEDGORBOID;
        [Display(Name = "Pledger BOID")]
        public string CPLEDGORBOID
        {
            set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); }
            get { return _CPLEDGORBOID; }
        }

        private string _CPLEDGEEBOID;
        [Display(Name = "Pledgee BOID")]
        public string CPLEDGEEBOID
        {
            set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); }
            get { return _CPLEDGEEBOID; }
        }

        /// <summary>
        /// As in the internal row, this expiry date is non-nullable and defaults to
        /// DateTime.MinValue when never set.
        /// </summary>
        private DateTime _DPLEDGEEXPDATE;
        [Display(Name = "Expiry Date")]
        public DateTime DPLEDGEEXPDATE
        {
            set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); }
            get { return _DPLEDGEEXPDATE; }
        }

        private string _CSTATUS;
        [Display(Name = "Status")]
        public string CSTATUS
        {
            set { SetValue(ref _CSTATUS, value, "CSTATUS"); }
            get { return _CSTATUS; }
        }

        /// <summary>
        /// These quantities follow the same null rules as the internal row: null stays distinct
        /// from 0 and carries through arithmetic.
        /// </summary>
        private double? _NTOTPLEDGE;
        [Display(Name = "Pledge Quantity")]
        public double? NTOTPLEDGE
        {
            set { SetValue(ref _NTOTPLEDGE, value, "NTOTPLEDGE"); }
            get { return _NTOTPLEDGE; }
        }

        private double? _NTOTUNPLEDGE;
        [Display(Name = "Unpledge Quantity")]
        public double? NTOTUNPLEDGE
        {
            set { SetValue(ref _NTOTUNPLEDGE, value, "NTOTUNPLEDGE"); }
            get { return _NTOTUNPLEDGE; }
        }

        private double? _NTOTCONFISCATE;
        [Display(Name = "Confiscate Quantity")]
        public double? NTOTCONFISCATE
        {
            set { SetValue(ref _NTOTCONFISCATE, value, "NTOTCONFISCATE"); }
            get { return _NTOTCONFISCATE; }
        }

        private double? _NTOTBAL;
        [Display(Name = "Balance Quantity")]
        public double? NTOTBAL
        {
            set { SetValue(ref _NTOTBAL, value, "NTOTBAL"); }
            get { return _NTOTBAL; }
        }
    }
}
