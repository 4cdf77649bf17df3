/*
 * Holds a special charge override for one party, chosen by type and ID, with a fixed amount,
 * optional minimum, maximum and percent, and a from-to date range. GetPropertyError takes the base
 * result first and then overwrites the ErrorInfo for three properties. CTYPE must not be empty,
 * CID must not be empty when the type is CM, BO or DP, and dToDate must pass
 * ValidateDateComparision against dFromDate. Because the CID check reads _CTYPE, the type should
 * be set before the ID is validated; otherwise the ID is judged under the old type.
 */
using System;
using System.ServiceModel;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class SpecificCMChargesSC : ModelBase<SpecificCMChargesSC>
    {
        private string _CTYPE;
        private string _CID;
        private string _CNAME;
        /// <summary>
        /// The fixed amount is a plain double, so it reads 0 when unset while the other amounts
        /// stay null.
        /// </summary>
        private double _nFixed;
        private double? _nMinimum;
        private double? _nMaximum;
        private double? _nPercent;
        /// <summary>
        /// These non-nullable dates default to DateTime.MinValue until set, and that value reaches
        /// the date comparison as it is.
        /// </summary>
        private DateTime _dFromDate;
        private DateTime _dToDate;
        private string _cIUAct;

        [Display(Name = "CID")]
        public string CID
        {
            get { return _CID; }
            set { SetValue(ref _CID, value, "CID"); }
        }

        [Display(Name="CNAME")]
        public string CNAME
        {
            get { return _CNAME; }
            set { SetValue(ref _CNAME, value, "CNAME"); }
        }

        [Display(Name = "CTYPE")]
        public string CTYPE
        {
            get { return _CTYPE; }
            set { SetValue(ref _CTYPE, value, "CTYPE"); }
        }

        [Display(Name = "Fixed Amt")]
        public double nFixed
        {
            get { return _nFixed; }
            set { SetValue(ref _nFixed, value, "nFixed"); }
        }

        [Display(Name = "Minimum")]
        public double? nMinimum
        {
            get { return _nMinimum; }
            set { SetValue(ref _nMinimum, value, "nMinimum"); }
        }

        [Display(Name = "Maximum")]
        public double? nMaximum
        {
            get { return _nMaximum; }
            set { SetValue(ref _nMaximum, value, "nMaximum"); }
        }

        [Display(Name = "Percent")]
        public double? nPercent
        {
            get { return _nPercent; }
            set { SetValue(ref _nPercent, value, "nPercent"); }
        }

        [Display(Name = "From Dt")]
        public DateTime dFromDate
        {
            get { return _dFromDate; }
            set { SetValue(ref _dFromDate, value, "dFromDate"); }
        }

        [Display(Name="To Date")]
        public DateTime dToDate
        {
            get { return _dToDate; }
            set { SetValue(ref _dToDate, value, "dToDate"); }
        }

        public string cIUAct
        {
            get { return _cIUAct; }
            set { SetValue(ref _cIUAct, value, "cIUAct"); }
        }

        /// <summary>
        /// Each case writes both ErrorText and ErrorType and clears them on success, so it replaces
        /// whatever the base call left for that property. Property names not listed keep the base
        /// result.
        /// </summary>
        public override void GetPropertyError(string propertyName, ErrorInfo vErrorInfo)
        {
            base.GetPropertyError(propertyName, vErrorInfo);

            switch (propertyName)
            {
                case "CTYPE":
                    // A false result from ValidateStringEmpty is treated as empty, which gives a
                    // Critical error.
                    if (ValidateStringEmpty(CTYPE) == false)
                    {
                        vErrorInfo.ErrorText = "Select a type";
                        vErrorInfo.ErrorType = ErrorType.Critical;
                    }
                    else
                    {
                        vErrorInfo.ErrorText = null; vErrorInfo.ErrorType = ErrorType.None;
                    }
                    break;

                case "CID":
                    // For any type other than CM, BO or DP, including an unset type, no branch
                    // runs and the base result stands.
                    if (_CTYPE == "CM")
                    {
                        if (ValidateStringEmpty(CID) == false)
                            SetErrorInfo(vErrorInfo, "CM ID should not be kept blank");
                        else
                        {
                            vErrorInfo.ErrorText = null; vErrorInfo.ErrorType = ErrorType.None;
                        }
                    }
                    else if (_CTYPE == "BO")
                    {
                        if (ValidateStringEmpty(CID) == false)
                        {
                            vErrorInfo.ErrorText = "BO ID is Required";
                            vErrorInfo.ErrorType = ErrorType.Critical;
                        }
                        else
                        {
                            vErrorInfo.ErrorText = null; vErrorInfo.ErrorType = ErrorType.None;
                        }
                    }
                    else if (_CTYPE == "DP")
                    {
                        if (ValidateStringEmpty(CID) == false)
                        {
                            vErrorInfo.ErrorText = "DP ID is Required";
                            vErrorInfo.ErrorType = ErrorType.Critical;
                        }
                        else
                        {
                            vErrorInfo.ErrorText = null; vErrorInfo.ErrorType = ErrorType.None;
                        }
                    }

                    break;

                case "dToDate":
                    // A true result clears the error; otherwise SetErrorInfo is called with the
                    // message and no type argument.
                    if (ValidateDateComparision(dFromDate, dToDate))
                    {
                        vErrorInfo.ErrorText = null; vErrorInfo.ErrorType = ErrorType.None;
                    }
                    else
                        SetErrorInfo(vErrorInfo, "To Date should be greater than From Date");

                    break;
            }
        }
        /// <summary>
        /// Writes the given text into the target and copies the ErrorType of the third argument
        /// into it.
        /// </summary>
        private void SetErrorInfo(ErrorInfo info, string errorText, ErrorInfo errorType)
        {
            info.ErrorText = errorText;
            info.ErrorType = errorType.ErrorType;
        }
    }
}
