/*
 * The portfolio manager of an account: name, address, contacts and identifiers.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Each column is exposed as a property over a private backing field. Every getter returns the
    /// field as it is. Every setter passes the field by reference, the new value and the property's
    /// own name from nameof to SetValue from ModelBase&lt;PMSDetailsSC&gt;. Code that writes a
    /// backing field directly therefore skips whatever SetValue does. A new column should keep the
    /// same one-line pattern. Because nameof is used, renaming a property also renames the name
    /// passed with it.
    /// </summary>
    public class PMSDetailsSC : ModelBase<PMSDetailsSC>
    {
        /// <summary>
        /// This is the only string column here without PMS in its name, and the nameof argument
        /// passes it exactly as spelled.
        /// </summary>
        private string _CAADHARNUMBER; public string CAADHARNUMBER { get { return _CAADHARNUMBER; } set { SetValue(ref _CAADHARNUMBER, value, nameof(CAADHARNUMBER)); } }
        /// <summary>
        /// The three address lines are separate strings numbered 1 to 3. Each starts as null, not
        /// as an empty string, until a value is set.
        /// </summary>
        private string _CPMSADDRESS1; public string CPMSADDRESS1 { get { return _CPMSADDRESS1; } set { SetValue(ref _CPMSADDRESS1, value, nameof(CPMSADDRESS1)); } }
        private string _CPMSADDRESS2; public string CPMSADDRESS2 { get { return _CPMSADDRESS2; } set { SetValue(ref _CPMSADDRESS2, value, nameof(CPMSADDRESS2)); } }
        private string _CPMSADDRESS3; public string CPMSADDRESS3 { get { return _CPMSADDRESS3; } set { SetValue(ref _CPMSADDRESS3, value, nameof(CPMSADDRESS3)); } }
        private string _CPMSCITY; public string CPMSCITY { get { return _CPMSCITY; } set { SetValue(ref _CPMSCITY, value, nameof(CPMSCITY)); } }
        /// <summary>
        /// Country and state each have a name property and a separate code property, and they are
        /// set independently. Nothing here keeps a code in step with its name.
        /// </summary>
        private string _CPMSCOUNTRY; public string CPMSCOUNTRY { get { return _CPMSCOUNTRY; } set { SetValue(ref _CPMSCOUNTRY, value, nameof(CPMSCOUNTRY)); } }
        private string _CPMSCOUNTRYCODE; public string CPMSCOUNTRYCODE { get { return _CPMSCOUNTRYCODE; } set { SetValue(ref _CPMSCOUNTRYCODE, value, nameof(CPMSCOUNTRYCODE)); } }
        private string _CPMSEMAILADDRESS; public string CPMSEMAILADDRESS { get { return _CPMSEMAILADDRESS; } set { SetValue(ref _CPMSEMAILADDRESS, value, nameof(CPMSEMAILADDRESS)); } }
        private string _CPMSFATHERHUSBANDNAME; public string CPMSFATHERHUSBANDNAME { get { return _CPMSFATHERHUSBANDNAME; } set { SetValue(ref _CPMSFATHERHUSBANDNAME, value, nameof(CPMSFATHERHUSBANDNAME)); } }
        private string _CPMSFAXNO; public string CPMSFAXNO { get { return _CPMSFAXNO; } set { SetValue(ref _CPMSFAXNO, value, nameof(CPMSFAXNO)); } }
        private string _CPMSFIRSTNAME; public string CPMSFIRSTNAME { get { return _CPMSFIRSTNAME; } set { SetValue(ref _CPMSFIRSTNAME, value, nameof(CPMSFIRSTNAME)); } }
        /// <summary>
        /// ISD code, mobile number and fax number are strings, so leading zeros and plus signs are
        /// kept exactly as entered.
        /// </summary>
        private string _CPMSISDCODE; public string CPMSISDCODE { get { return _CPMSISDCODE; } set { SetValue(ref _CPMSISDCODE, value, nameof(CPMSISDCODE)); } }
        private string _CPMSITCIRCLE; public string CPMSITCIRCLE { get { return _CPMSITCIRCLE; } set { SetValue(ref _CPMSITCIRCLE, value, nameof(CPMSITCIRCLE)); } }
        private string _CPMSITPAN; public string CPMSITPAN { get { return _CPMSITPAN; } set { SetValue(ref _CPMSITPAN, value, nameof(CPMSITPAN)); } }
        private string _CPMSLASTNAME; public string CPMSLASTNAME { get { return _CPMSLASTNAME; } set { SetValue(ref _CPMSLASTNAME, value, nameof(CPMSLASTNAME)); } }
        private string _CPMSMIDDLENAME; public string CPMSMIDDLENAME { get { return _CPMSMIDDLENAME; } set { SetValue(ref _CPMSMIDDLENAME, value, nameof(CPMSMIDDLENAME)); } }
        private string _CPMSMOBILENO; public string CPMSMOBILENO { get { return _CPMSMOBILENO; } set { SetValue(ref _CPMSMOBILENO, value, nameof(CPMSMOBILENO)); } }
        private string _CPMSPINCODE; public string CPMSPINCODE { get { return _CPMSPINCODE; } set { SetValue(ref _CPMSPINCODE, value, nameof(CPMSPINCODE)); } }
        private string _CPMSSTATE; public string CPMSSTATE { get { return _CPMSSTATE; } set { SetValue(ref _CPMSSTATE, value, nameof(CPMSSTATE)); } }
        private string _CPMSSTATECODE; public string CPMSSTATECODE { get { return _CPMSSTATECODE; } set { SetValue(ref _CPMSSTATECODE, value, nameof(CPMSSTATECODE)); } }
        private string _CPMSSUFFIX; public string CPMSSUFFIX { get { return _CPMSSUFFIX; } set { SetValue(ref _CPMSSUFFIX, value, nameof(CPMSSUFFIX)); } }
        private string _CPMSTITLE; public string CPMSTITLE { get { return _CPMSTITLE; } set { SetValue(ref _CPMSTITLE, value, nameof(CPMSTITLE)); } }
        /// <summary>
        /// This flag is held as a string and no values are checked on it here, so any text,
        /// including null, is accepted.
        /// </summary>
        private string _CPMSUIDVERIFYFLAG; public string CPMSUIDVERIFYFLAG { get { return _CPMSUIDVERIFYFLAG; } set { SetValue(ref _CPMSUIDVERIFYFLAG, value, nameof(CPMSUIDVERIFYFLAG)); } }
        /// <summary>
        /// The user-defined slots are split by type: 1, 2 and 4 are strings, while 3 and 5 further
        /// down are doubles, so the numbering does not follow one type.
        /// </summary>
        private string _CPMSUSERDEFINED1; public string CPMSUSERDEFINED1 { get { return _CPMSUSERDEFINED1; } set { SetValue(ref _CPMSUSERDEFINED1, value, nameof(CPMSUSERDEFINED1)); } }
        private string _CPMSUSERDEFINED2; public string CPMSUSERDEFINED2 { get { return _CPMSUSERDEFINED2; } set { SetValue(ref _CPMSUSERDEFINED2, value, nameof(CPMSUSERDEFINED2)); } }
        private string _CPMSUSERDEFINED4; public string CPMSUSERDEFINED4 { get { return _CPMSUSERDEFINED4; } set { SetValue(ref _CPMSUSERDEFINED4, value, nameof(CPMSUSERDEFINED4)); } }
        /// <summary>
        /// This is nullable, so a missing birth date stays null instead of taking the
        /// DateTime.MinValue that a plain DateTime defaults to.
        /// </summary>
        private DateTime? _DPMSDATEOFBIRTH; public DateTime? DPMSDATEOFBIRTH { get { return _DPMSDATEOFBIRTH; } set { SetValue(ref _DPMSDATEOFBIRTH, value, nameof(DPMSDATEOFBIRTH)); } }
        /// <summary>
        /// This sequence number is held as a double and reads 0 when unset. Whole values up to 2^53
        /// convert exactly to and from integers.
        /// </summary>
        private double _NPMSCSEQNO; public double NPMSCSEQNO { get { return _NPMSCSEQNO; } set { SetValue(ref _NPMSCSEQNO, value, nameof(NPMSCSEQNO)); } }
        /// <summary>
        /// These two numeric user-defined slots also default to 0, so an unset slot cannot be told
        /// apart from a stored 0.
        /// </summary>
        private double _NPMSUSERDEFINED3; public double NPMSUSERDEFINED3 { get { return _NPMSUSERDEFINED3; } set { SetValue(ref _NPMSUSERDEFINED3, value, nameof(NPMSUSERDEFINED3)); } }
        private double _NPMSUSERDEFINED5; public double NPMSUSERDEFINED5 { get { return _NPMSUSERDEFINED5; } set { SetValue(ref _NPMSUSERDEFINED5, value, nameof(NPMSUSERDEFINED5)); } }
        /// <summary>
        /// This name is mixed case, unlike its neighbours, and the name passed to SetValue keeps
        /// that casing.
        /// </summary>
        private string _CPMSDetailsRevertStatus; public string CPMSDetailsRevertStatus { get { return _CPMSDetailsRevertStatus; } set { SetValue(ref _CPMSDetailsRevertStatus, value, nameof(CPMSDetailsRevertStatus)); } }
        private string _CPMSPINCHG; public string CPMSPINCHG { get { return _CPMSPINCHG; } set { SetValue(ref _CPMSPINCHG, value, nameof(CPMSPINCHG)); } }
    }
}
