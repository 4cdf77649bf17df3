/*
 * One row of a client's details on the client query screen (POA, fees, SMS, nominees).
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Each property stores into its private field only through the base class's SetValue and
    /// passes its own name by nameof, so renaming a property keeps the name string in step. The
    /// upper-case and mixed-case names are used exactly as they stand, and anything that matches
    /// properties by name has to use the same spelling and case.
    /// </summary>
    public class ClientQueryDetailsSC : ModelBase<ClientQueryDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CSMSOUTPUTDESC; public string CSMSOUTPUTDESC { get { return _CSMSOUTPUTDESC; } set { SetValue(ref _CSMSOUTPUTDESC, value, nameof(CSMSOUTPUTDESC)); } }
        private string _CSMSTOBESEND; public string CSMSTOBESEND { get { return _CSMSTOBESEND; } set { SetValue(ref _CSMSTOBESEND, value, nameof(CSMSTOBESEND)); } }
        /// <summary>
        /// NSMSOUTPUTTYPE is an int beside the text CSMSOUTPUTDESC. A new instance reads 0 here,
        /// not null, so this property alone cannot tell an unset value from an explicit 0.
        /// </summary>
        private int _NSMSOUTPUTTYPE; public int NSMSOUTPUTTYPE { get { return _NSMSOUTPUTTYPE; } set { SetValue(ref _NSMSOUTPUTTYPE, value, nameof(NSMSOUTPUTTYPE)); } }
        private string _cFeescode; public string cFeescode { get { return _cFeescode; } set { SetValue(ref _cFeescode, value, nameof(cFeescode)); } }
        private string _cFeesdescription; public string cFeesdescription { get { return _cFeesdescription; } set { SetValue(ref _cFeesdescription, value, nameof(cFeesdescription)); } }
        private string _cHolder; public string cHolder { get { return _cHolder; } set { SetValue(ref _cHolder, value, nameof(cHolder)); } }
        private string _cPoaGb; public string cPoaGb { get { return _cPoaGb; } set { SetValue(ref _cPoaGb, value, nameof(cPoaGb)); } }
        private string _cPoaName; public string cPoaName { get { return _cPoaName; } set { SetValue(ref _cPoaName, value, nameof(cPoaName)); } }
        private string _cPoaOp; public string cPoaOp { get { return _cPoaOp; } set { SetValue(ref _cPoaOp, value, nameof(cPoaOp)); } }
        private string _cPoaRem; public string cPoaRem { get { return _cPoaRem; } set { SetValue(ref _cPoaRem, value, nameof(cPoaRem)); } }
        private string _cPoaSt; public string cPoaSt { get { return _cPoaSt; } set { SetValue(ref _cPoaSt, value, nameof(cPoaSt)); } }
        private string _cpoaid; public string cpoaid { get { return _cpoaid; } set { SetValue(ref _cpoaid, value, nameof(cpoaid)); } }
        /// <summary>
        /// The fee dates are non-nullable DateTime, so a row where they were never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _dFeeFromDate; public DateTime dFeeFromDate { get { return _dFeeFromDate; } set { SetValue(ref _dFeeFromDate, value, nameof(dFeeFromDate)); } }
        private DateTime _dFeeToDate; public DateTime dFeeToDate { get { return _dFeeToDate; } set { SetValue(ref _dFeeToDate, value, nameof(dFeeToDate)); } }
        /// <summary>
        /// dFromDate, dSetupDate and dToDate are strings, not DateTime, so they hold whatever text
        /// was assigned. Comparing or sorting them works on characters rather than calendar order,
        /// so "10/01" sorts before "9/01", and date arithmetic needs them parsed first.
        /// </summary>
        private string _dFromDate; public string dFromDate { get { return _dFromDate; } set { SetValue(ref _dFromDate, value, nameof(dFromDate)); } }
        private string _dSetupDate; public string dSetupDate { get { return _dSetupDate; } set { SetValue(ref _dSetupDate, value, nameof(dSetupDate)); } }
        private string _dToDate; public string dToDate { get { return _dToDate; } set { SetValue(ref _dToDate, value, nameof(dToDate)); } }
    }
}
