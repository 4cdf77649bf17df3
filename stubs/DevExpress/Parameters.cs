// Stand-in for the outside XtraReports renderer (DevExpress), which can't be had here: report
// parameters, found by name, holding the value the code or the designer's ValueInfo gives them,
// or their type's default.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        private Type _type = typeof(string);
        private string _valueInfo;

        public string Name { get; set; }
        public string Description { get; set; }
        public bool Visible { get; set; } = true;
        private object _value;
        private bool _valueSet;

        /// <summary>A value never given reads as the Type's default, an empty string for a string parameter, as XtraReports does.</summary>
        public object Value
        {
            get => _valueSet ? _value : _type == typeof(string) ? string.Empty : _type.IsValueType ? Activator.CreateInstance(_type) : null;
            set { _value = value; _valueSet = true; }
        }

        public Type Type
        {
            get => _type;
            set { _type = value ?? typeof(string); if (_valueInfo != null) ValueInfo = _valueInfo; }
        }

        /// <summary>The value as the designer writes it; setting it sets Value in the parameter's Type.</summary>
        public string ValueInfo
        {
            get => _valueInfo ?? Convert.ToString(Value, CultureInfo.InvariantCulture);
            set
            {
                _valueInfo = value;
                try { Value = _type == typeof(string) ? value : Convert.ChangeType(value, _type, CultureInfo.InvariantCulture); }
                catch (Exception e) when (e is FormatException || e is OverflowException) { Value = value; }
            }
        }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);

        public void AddRange(Parameter[] parameters)
        {
            foreach (var p in parameters) Add(p);
        }
    }
}
