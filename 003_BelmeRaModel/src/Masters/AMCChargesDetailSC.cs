/*
 * Holds one account maintenance charge rule as a bindable model whose properties each keep a
 * private field and write through SetValue with their own name. Amounts are
 * nullable doubles, dates are strings, and Display names give each field its label. Only the
 * to-date carries validation rules.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class AMCChargesDetailSC : ModelBase<AMCChargesDetailSC>
    {
        /// <summary>
        /// Dates here are strings, not DateTime, so the text format is set by whatever fills them.
        /// Nothing in this class parses or checks the last modified or from date.
        /// </summary>
        string _DLASTMODIFIEDDATE;
        [Display(Name = "Last Modified Date")]
        public string DLASTMODIFIEDDATE
        {
            get { return _DLASTMODIFIEDDATE; }
            set { SetValue(ref _DLASTMODIFIEDDATE, value, "DLASTMODIFIEDDATE"); }
        }

        /// <summary>
        /// Fee code is a plain int, so an unset code reads as 0 rather than null, unlike the amount
        /// fields below.
        /// </summary>
        int _NFEESCODE;
        [Display(Name = "Fees Code")]

        public int NFEESCODE

        {
            get { return _NFEESCODE; }
            set { SetValue(ref _NFEESCODE, value, "NFEESCODE"); }
        }

        /// <summary>
        /// The fixed amount, minimum, maximum, percentage, per certificate and free instruction
        /// values are nullable doubles, so null marks a value never given, distinct from 0.
        /// Arithmetic on them has to deal with null first.
        /// </summary>
        double? _NFIXEDAMOUNT;
        [Display(Name = "Fixed Amount")]
        public double? NFIXEDAMOUNT
        {
            get { return _NFIXEDAMOUNT; }
            set { SetValue(ref _NFIXEDAMOUNT, value, "NFIXEDAMOUNT"); }
        }

        double? _NMINIMUM;
        [Display(Name = "Minimum")]

        public double? NMINIMUM

        {
            get { return _NMINIMUM; }
            set { SetValue(ref _NMINIMUM, value, "NMINIMUM"); }
        }

        double? _NMAXIMUM;

        [Display(Name = "Maximum")]

        public double? NMAXIMUM

        {
            get { return _NMAXIMUM; }
            set { SetValue(ref _NMAXIMUM, value, "NMAXIMUM"); }
        }

        double? _NPERCENTAGE;
        [Display(Name = "Percentage")]
        public double? NPERCENTAGE
        {
            get { return _NPERCENTAGE; }
            set { SetValue(ref _NPERCENTAGE, value, "NPERCENTAGE"); }
        }

        double? _NPERCERTIFICATE;
        [Display(Name = "Per Certificate")]
        public double? NPERCERTIFICATE
        {
            get { return _NPERCERTIFICATE; }
            set { SetValue(ref _NPERCERTIFICATE, value, "NPERCERTIFICATE"); }
        }

        double? _NFREEINSTRUCTIONS;
        [Display(Name = "Free Instructions")]
        public double? NFREEINSTRUCTIONS
        {
            get { return _NFREEINSTRUCTIONS; }
            set { SetValue(ref _NFREEINSTRUCTIONS, value, "NFREEINSTRUCTIONS"); }
        }

        /// <summary>
        /// This flag is kept as a string, and the class puts no limit on which values it takes.
        /// </summary>
        string _CINCLUDECDSLCHGSINRATE;
        [Display(Name = "Include In Rate")]

        public string CINCLUDECDSLCHGSINRATE
        {
            get { return _CINCLUDECDSLCHGSINRATE; }
            set { SetValue(ref _CINCLUDECDSLCHGSINRATE, value, "CINCLUDECDSLCHGSINRATE"); }
        }

        string _CDPFEESDESCRIPTION;
        [Display(Name = "Fees Description")]
        public string CDPFEESDESCRIPTION
        {
            get { return _CDPFEESDESCRIPTION; }
            set { SetValue(ref _CDPFEESDESCRIPTION, value, "CDPFEESDESCRIPTION"); }
        }

        int _NADDITIONALCHARGES;
        [Display(Name = "Additional Charges")]
        public int NADDITIONALCHARGES
        {
            get { return _NADDITIONALCHARGES; }
            set { SetValue(ref _NADDITIONALCHARGES, value, "NADDITIONALCHARGES"); }
        }


        string _DFROMDATE;
        [Display(Name = "From Date")]
        
        public string DFROMDATE

        {
            get { return _DFROMDATE; }
            set { SetValue(ref _DFROMDATE, value, "DFROMDATE"); }
        }

        /// <summary>
        /// The to-date is the only validated field. Validator runs the static CompareDate method on
        /// ClientFeesValidationModel and a Range check that converts the string to DateTime and
        /// requires it between the two bound strings; a null or empty string passes the Range
        /// check. Its setter writes through SetValue like the other properties.
        /// </summary>
        string _DTODATE;
        [CustomValidation(typeof(ClientFeesValidationModel),
                "CompareDate")]
        [Range(typeof(DateTime), "01/01/2000", "31/12/2999",
        ErrorMessage = "Value for {0} must be between {1} and {2}")]
        [Display(Name = "To Date")]
        public string DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, "DTODATE"); } }

        string _CFEESMAINCODE;
        [Display(Name = "CFEESMAINCODE")]
        public string CFEESMAINCODE
        {
            get { return _CFEESMAINCODE; }
            set { SetValue(ref _CFEESMAINCODE, value, "CFEESMAINCODE"); }
        }

        string _COPERATOR;
        [Display(Name = "COPERATOR")]
        public string COPERATOR
        {
            get { return _COPERATOR; }
            set { SetValue(ref _COPERATOR, value, "COPERATOR"); }
        }
        /// <summary>
        /// Firm number has no fallback here, so an unset value stays 0.
        /// </summary>
        int _NFIRMNUMBER;
        [Display(Name = "NFIRMNUMBER")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        string _CSETASDEFAULT;
        [Display(Name = "CSETASDEFAULT")]
        public string CSETASDEFAULT
        {
            get { return _CSETASDEFAULT; }
            set { SetValue(ref _CSETASDEFAULT, value, "CSETASDEFAULT"); }
        }

        string _CHOLDINGCHECK;
        [Display(Name = "CHOLDINGCHECK")]
        public string CHOLDINGCHECK
        {
            get { return _CHOLDINGCHECK; }
            set { SetValue(ref _CHOLDINGCHECK, value, "CHOLDINGCHECK"); }
        }

        /// <summary>
        /// Holding value is a non-nullable double, so unlike the charge amounts it cannot tell
        /// unset from 0.
        /// </summary>
        double _NHOLDINGVALUE;
        [Display(Name = "NHOLDINGVALUE")]
        public double NHOLDINGVALUE
        {
            get { return _NHOLDINGVALUE; }
            set { SetValue(ref _NHOLDINGVALUE, value, "NHOLDINGVALUE"); }
        }

        int _NAMCCODE;
        [Display(Name = "Amc Code")]
        public int NAMCCODE
        {
            get { return _NAMCCODE; }
            set { SetValue(ref _NAMCCODE, value, "NAMCCODE"); }
        }
    }
}
