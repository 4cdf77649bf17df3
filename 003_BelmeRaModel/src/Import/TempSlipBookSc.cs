/*
 * One instruction slip book of an imported slip book file: BO, book number, issue and dispatch, import status
 * and remarks.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// A slip book row on ImportBaseSC. Every setter passes the value and its nameof name to
    /// SetValue.
    /// </summary>
    public class TempSlipBookSc : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The book number is a long, so it holds values beyond the int range.
        /// </summary>
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        /// <summary>
        /// DateTime is a value type, so an unset issue or dispatch date reads as DateTime.MinValue,
        /// not null. A missing date cannot be told apart from that value.
        /// </summary>
        private DateTime _DISSUEDATE; public DateTime DISSUEDATE { get { return _DISSUEDATE; } set { SetValue(ref _DISSUEDATE, value, nameof(DISSUEDATE)); } }
        /// <summary>
        /// The file type and dispatch code are short, so they range from -32768 to 32767. Assigning
        /// a wider integer needs an explicit cast, which can overflow.
        /// </summary>
        private short _NFILETYPE; public short NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        private short _NDISPATCHCODE; public short NDISPATCHCODE { get { return _NDISPATCHCODE; } set { SetValue(ref _NDISPATCHCODE, value, nameof(NDISPATCHCODE)); } }
        private DateTime _DDISPATCHDATE; public DateTime DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private string _CREFERENCE; public string CREFERENCE { get { return _CREFERENCE; } set { SetValue(ref _CREFERENCE, value, nameof(CREFERENCE)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
    }
}
