/*
 * Holds one fee-charges detail row: the fee code, its fixed, minimum, maximum, percentage,
 * per-certificate and free-instruction amounts, a from-to validity period, and copies of the
 * master's main code, firm, flags and AMC code. Dates are kept as strings and amounts as nullable
 * doubles. The To Date carries a CustomValidation that calls
 * ClientFeesValidationModel.CompareDate, which parses both date strings and rejects a To Date
 * earlier than the From Date held on the same instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace BelmeRa.Model.Masters
{
    public class FeeChargesDetSC : ModelBase<FeeChargesDetSC>
    {
        /// <summary>
        /// All three dates are stored as text, so any ordering check has to parse them first, as
        /// CompareDate does.
        /// </summary>
        private string _DLASTMODIFIEDDATE;
        private int _NFEESCODE;
        /// <summary>
        /// Nullable amounts let a rate tell "not entered" (null) apart from an explicit 0.
        /// </summary>
        private double? _NFIXEDAMOUNT;
        private double? _NMINIMUM;
        private double? _NMAXIMUM;
        private double? _NPERCENTAGE;
        private double? _NPERCERTIFICATE;
        private double? _NFREEINSTRUCTIONS;
        private string _CINCLUDECDSLCHGSINRATE;
        private string _CDPFEESDESCRIPTION;
        private int _NADDITIONALCHARGES;
        private string _DFROMDATE;
        private string _DTODATE;
        private string _CFEESMAINCODE;
        private string _COPERATOR;
        private int _NFIRMNUMBER;
        private string _CSETASDEFAULT;
        private string _CHOLDINGCHECK;
        private double _NHOLDINGVALUE;
        private int _NAMCCODE;

        [Display(Name = "Last Modified Date")]
        public string DLASTMODIFIEDDATE
        {
            get { return _DLASTMODIFIEDDATE; }
            set { SetValue(ref _DLASTMODIFIEDDATE, value, "DLASTMODIFIEDDATE"); }
        }
        [Display(Name = "Fees Code")]
        public int NFEESCODE
        {
            get { return _NFEESCODE; }
            set { SetValue(ref _NFEESCODE, value, "NFEESCODE"); }
        }
        [Display(Name = "Fixed Amount")]
        public double? NFIXEDAMOUNT
        {
            get { return _NFIXEDAMOUNT; }
            set { SetValue(ref _NFIXEDAMOUNT, value, "NFIXEDAMOUNT"); }
        }
        [Display(Name = "Minimum")]
        public double? NMINIMUM
        {
            get { return _NMINIMUM; }
            set { SetValue(ref _NMINIMUM, value, "NMINIMUM"); }
        }
        [Display(Name = "Maximum")]
        public double? NMAXIMUM
        {
            get { return _NMAXIMUM; }
            set { SetValue(ref _NMAXIMUM, value, "NMAXIMUM"); }
        }
        [Display(Name = "Percentage")]
        public double? NPERCENTAGE
        {
            get { return _NPERCENTAGE; }
            set { SetValue(ref _NPERCENTAGE, value, "NPERCENTAGE"); }
        }
        [Display(Name = "Per Certificate")]
        public double? NPERCERTIFICATE
        {
            get { return _NPERCERTIFICATE; }
            set { SetValue(ref _NPERCERTIFICATE, value, "NPERCERTIFICATE"); }
        }
        [Display(Name = "Free Instructions")]
        public double? NFREEINSTRUCTIONS
        {
            get { return _NFREEINSTRUCTIONS; }
            set { SetValue(ref _NFREEINSTRUCTIONS, value, "NFREEINSTRUCTIONS"); }
        }
        [Display(Name = "Include In Rate")]
        public string CINCLUDECDSLCHGSINRATE
        {
            get { return _CINCLUDECDSLCHGSINRATE; }
            set { SetValue(ref _CINCLUDECDSLCHGSINRATE, value, "CINCLUDECDSLCHGSINRATE"); }
        }
        [Display(Name = "Fees Description")]
        public string CDPFEESDESCRIPTION
        {
            get { return _CDPFEESDESCRIPTION; }
            set { SetValue(ref _CDPFEESDESCRIPTION, value, "CDPFEESDESCRIPTION"); }
        }
        [Display(Name = "Additional Charges")]
        public int NADDITIONALCHARGES
        {
            get { return _NADDITIONALCHARGES; }
            set { SetValue(ref _NADDITIONALCHARGES, value, "NADDITIONALCHARGES"); }
        }
        /// <summary>
        /// CompareDate reads this value through the instance, so it must be set before the To Date
        /// is validated for the order check to apply.
        /// </summary>
        [Display(Name = "From Date")]
        public string DFROMDATE
        {
            get { return _DFROMDATE; }
            set { SetValue(ref _DFROMDATE, value, "DFROMDATE"); }
        }
        /// <summary>
        /// Validation passes the string value and this instance to CompareDate. With a From Date of
        /// "2020-01-10", a To Date of "2020-01-05" fails, while "2020-01-10" or unparseable text
        /// passes CompareDate. The Range attribute is checked separately by the annotations
        /// validator.
        /// </summary>
        [CustomValidation(typeof(ClientFeesValidationModel), "CompareDate")]
        [Range(typeof(DateTime), "01/01/2000", "31/12/2999", ErrorMessage = "Value for {0} must be between {1} and {2}")]
        [Display(Name = "To Date")]
        public string DTODATE
        {
            get { return _DTODATE; }
            set { SetValue(ref _DTODATE, value, "DTODATE"); }
        }
        [Display(Name = "CFEESMAINCODE")]
        public string CFEESMAINCODE
        {
            get { return _CFEESMAINCODE; }
            set { SetValue(ref _CFEESMAINCODE, value, "CFEESMAINCODE"); }
        }
        [Display(Name = "COPERATOR")]
        public string COPERATOR
        {
            get { return _COPERATOR; }
            set { SetValue(ref _COPERATOR, value, "COPERATOR"); }
        }
        /// <summary>
        /// Unlike the master, this getter returns zero as stored, with no firm-number fallback.
        /// </summary>
        [Display(Name = "NFIRMNUMBER")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        /// <summary>
        /// These flags have no null-to-"0" default here, so an unset flag reads as null where the
        /// master's reads as "0".
        /// </summary>
        [Display(Name = "CSETASDEFAULT")]
        public string CSETASDEFAULT
        {
            get { return _CSETASDEFAULT; }
            set { SetValue(ref _CSETASDEFAULT, value, "CSETASDEFAULT"); }
        }
        [Display(Name = "CHOLDINGCHECK")]
        public string CHOLDINGCHECK
        {
            get { return _CHOLDINGCHECK; }
            set { SetValue(ref _CHOLDINGCHECK, value, "CHOLDINGCHECK"); }
        }
        [Display(Name = "NHOLDINGVALUE")]
        public double NHOLDINGVALUE
        {
            get { return _NHOLDINGVALUE; }
            set { SetValue(ref _NHOLDINGVALUE, value, "NHOLDINGVALUE"); }
        }
        [Display(Name = "Amc Code")]
        public int NAMCCODE
        {
            get { return _NAMCCODE; }
            set { SetValue(ref _NAMCCODE, value, "NAMCCODE"); }
        }
    }
}
