/*
 * One instruction whose execution date can be changed. Every value goes through SetValue.
 */
namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Uses the same property pattern as the other models in this folder. No execution-date member
    /// is held; the members only identify the instruction, its security and its quantity.
    /// </summary>
    public class ChangeExecutionDateSC : ModelBase<ChangeExecutionDateSC>
    {
        /// <summary>
        /// The serial number is a string here but a long in the delete classes, so converting
        /// between them needs parsing. Compared as text, "10" comes before "9".
        /// </summary>
        private string _NSERIALNO; public string NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CEXCHANGED; public string CEXCHANGED { get { return _CEXCHANGED; } set { SetValue(ref _CEXCHANGED, value, nameof(CEXCHANGED)); } }
        private string _CMARTYPE; public string CMARTYPE { get { return _CMARTYPE; } set { SetValue(ref _CMARTYPE, value, nameof(CMARTYPE)); } }
        private string _CSETTLEMENT; public string CSETTLEMENT { get { return _CSETTLEMENT; } set { SetValue(ref _CSETTLEMENT, value, nameof(CSETTLEMENT)); } }
        /// <summary>
        /// Quantity is an int here but a double in the delete classes. A fractional quantity cannot
        /// be held, and values above 2,147,483,647 do not fit.
        /// </summary>
        private int _NQUANTITY; public int NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
