/*
 * One row of a report as ClientOpenCloseBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A row type of nine properties. Each property has a private backing field, and its setter
    /// goes through the inherited SetValue with the name taken from nameof, so renaming a property
    /// also changes the name passed there.
    /// </summary>
    public class ClientDormantAccountSC : ModelBase<ClientDormantAccountSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        /// <summary>
        /// DMAXTRANDATE is the only nullable date here, so it can be null on a row that has no
        /// value. DACCOUNTOPENINGDATE is a plain DateTime and reads DateTime.MinValue when it is
        /// never set.
        /// </summary>
        private DateTime? _DMAXTRANDATE; public DateTime? DMAXTRANDATE { get { return _DMAXTRANDATE; } set { SetValue(ref _DMAXTRANDATE, value, nameof(DMAXTRANDATE)); } }
        /// <summary>
        /// NDIFFDAY is an int stored as given; nothing in this type derives it from the two dates
        /// above.
        /// </summary>
        private int _NDIFFDAY; public int NDIFFDAY { get { return _NDIFFDAY; } set { SetValue(ref _NDIFFDAY, value, nameof(NDIFFDAY)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
    }
}
