/*
 * One instruction slip book awaiting verification: the account (client or POA), the book,
 * its slip range and count, status and operator.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Each property keeps its value in a private backing field and writes it only through SetValue
    /// inherited from ModelBase. SetValue is given the field by reference and the property's own
    /// name via nameof, so renaming a property also changes the name passed. No property checks or
    /// derives another.
    /// </summary>
    public class DISVerifyUnverifySC : ModelBase<DISVerifyUnverifySC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The issue date is non-nullable, so a record whose issue date was never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DISSUEDATE; public DateTime DISSUEDATE { get { return _DISSUEDATE; } set { SetValue(ref _DISSUEDATE, value, nameof(DISSUEDATE)); } }
        private long _NBOOKNO; public long NBOOKNO { get { return _NBOOKNO; } set { SetValue(ref _NBOOKNO, value, nameof(NBOOKNO)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        /// <summary>
        /// Start and end are long while NTOTALCHEQUES is int. Nothing here derives the count from
        /// the range or checks one against the other, so for a range of 101 to 150 any count that
        /// is set is kept as given.
        /// </summary>
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        private long _NENDCHEQUENO; public long NENDCHEQUENO { get { return _NENDCHEQUENO; } set { SetValue(ref _NENDCHEQUENO, value, nameof(NENDCHEQUENO)); } }
        private int _NTOTALCHEQUES; public int NTOTALCHEQUES { get { return _NTOTALCHEQUES; } set { SetValue(ref _NTOTALCHEQUES, value, nameof(NTOTALCHEQUES)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
    }
}
