/*
 * Base of the bindable models. A model passes itself as T, keeps its values in private fields and
 * writes them through SetValue, which stores a changed value and raises PropertyChanged with the
 * property's name; assigning a value equal to the stored one raises nothing. Validation follows the
 * IDataErrorInfo contract: GetPropertyError fills an ErrorInfo for one property from its
 * DataAnnotations attributes, models override it to add their own checks (the Validate... helpers
 * write into the ErrorInfo being filled), and the indexer returns the text found. CreateCopy gives
 * a member-by-member copy of the same runtime type with no change listeners attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BelmeRa.Model
{
    public abstract class ModelBase<T> : INotifyPropertyChanged, IDataErrorInfo where T : ModelBase<T>
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private ErrorInfo _CurrentErrorInfo;

        /// <summary>
        /// Free slot a caller fills with whatever goes along with the row (a flag or a status text).
        /// </summary>
        public object Metadata { get; set; }

        /// <summary>
        /// Stores vValue in vField and raises PropertyChanged for vPropertyName (the calling
        /// property when left out), unless the two values are equal.
        /// </summary>
        protected bool SetValue<TValue>(ref TValue vField, TValue vValue, [CallerMemberName] string vPropertyName = null)
        {
            if (EqualityComparer<TValue>.Default.Equals(vField, vValue))
                return false;
            vField = vValue;
            OnPropertyChanged(vPropertyName);
            return true;
        }

        protected virtual void OnPropertyChanged(string vPropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(vPropertyName));
        }

        /// <summary>
        /// A shallow copy of this object, of its own runtime type, that shares no listeners with it.
        /// </summary>
        public T CreateCopy()
        {
            T vCopy = (T)MemberwiseClone();
            vCopy.PropertyChanged = null;
            vCopy._CurrentErrorInfo = null;
            return vCopy;
        }

        /// <summary>
        /// Checks one property against its validation attributes; an override calls this first and
        /// then adds its own checks.
        /// </summary>
        public virtual void GetPropertyError(string vPropertyName, ErrorInfo vErrorInfo)
        {
            _CurrentErrorInfo = vErrorInfo;
            var vProperty = FindProperty(vPropertyName);
            if (vProperty == null || !vProperty.CanRead || vProperty.GetIndexParameters().Length > 0
                || !vProperty.IsDefined(typeof(ValidationAttribute), true))
                return;
            var vResults = new List<ValidationResult>();
            var vContext = new ValidationContext(this, null, null) { MemberName = vPropertyName };
            if (!Validator.TryValidateProperty(vProperty.GetValue(this, null), vContext, vResults))
                SetErrorInfo(vErrorInfo, string.Join(Environment.NewLine, vResults.Select(r => r.ErrorMessage)));
        }

        /// <summary>
        /// The most derived public property of that name (a model may hide one of its base).
        /// </summary>
        private System.Reflection.PropertyInfo FindProperty(string vPropertyName)
        {
            for (Type vType = GetType(); vType != null; vType = vType.BaseType)
            {
                var vProperty = vType.GetProperty(vPropertyName, System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                if (vProperty != null)
                    return vProperty;
            }
            return null;
        }

        /// <summary>
        /// Each check below writes a Critical error into the ErrorInfo being filled when the value
        /// fails, and tells whether it passed.
        /// </summary>
        protected bool ValidateStringEmpty(string vValue)
        {
            return Check(!string.IsNullOrWhiteSpace(vValue), "Value can not be empty");
        }

        protected bool ValidateStringLength(string vValue, int vMinLength, int vMaxLength)
        {
            int vLength = (vValue ?? string.Empty).Length;
            return Check(vLength >= vMinLength && vLength <= vMaxLength,
                string.Format("Length must be between {0} and {1}", vMinLength, vMaxLength));
        }

        protected bool ValidateEmptyNumber(double vValue)
        {
            return Check(vValue != 0, "Value can not be zero");
        }

        protected bool ValidateNegativeNumber(double vValue)
        {
            return Check(vValue >= 0, "Value can not be negative");
        }

        /// <summary>
        /// A range passes when its end is not before its start.
        /// </summary>
        protected bool ValidateDateComparision(DateTime vFromDate, DateTime vToDate)
        {
            return Check(vToDate >= vFromDate, "To Date can not be before From Date");
        }

        private bool Check(bool vPassed, string vErrorText)
        {
            if (!vPassed && _CurrentErrorInfo != null)
                SetErrorInfo(_CurrentErrorInfo, vErrorText);
            return vPassed;
        }

        protected void SetErrorInfo(ErrorInfo vErrorInfo, string vErrorText)
        {
            vErrorInfo.ErrorText = vErrorText;
            vErrorInfo.ErrorType = ErrorType.Critical;
        }

        public string this[string columnName]
        {
            get
            {
                var vErrorInfo = new ErrorInfo();
                GetPropertyError(columnName, vErrorInfo);
                _CurrentErrorInfo = null;
                return vErrorInfo.ErrorText ?? string.Empty;
            }
        }

        /// <summary>
        /// The errors of all readable properties, one a line; empty when there are none. Not data: a
        /// serialized reply leaves it out, as it does the indexer.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Error
        {
            get
            {
                return string.Join(Environment.NewLine, GetType().GetProperties()
                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                    .Select(p => p.Name).Distinct().Select(n => this[n]).Where(e => e.Length > 0));
            }
        }
    }
}
