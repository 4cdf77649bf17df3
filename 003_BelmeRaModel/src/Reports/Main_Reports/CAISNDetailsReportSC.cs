/*
 * One corporate action of an ISIN: type, book-closure and benefit dates, issuer, RTA and amount;
 * DBCENDDATE is text (dd/MM/yyyy, empty where there is none).
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Each column is a property whose setter passes the backing field, the value and the nameof
    /// name to SetValue from ModelBase.
    /// </summary>
    public class CAISNDetailsReportSC : ModelBase<CAISNDetailsReportSC>
    {
        /// <summary>
        /// NCASEQUENCE is an int. CISINCODE beside it is text, which fits an ISIN's twelve
        /// characters mixing letters and digits and starting with a two-letter country prefix.
        /// </summary>
        private int _NCASEQUENCE; public int NCASEQUENCE { get { return _NCASEQUENCE; } set { SetValue(ref _NCASEQUENCE, value, nameof(NCASEQUENCE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private DateTime _DSETUPDATE; public DateTime DSETUPDATE { get { return _DSETUPDATE; } set { SetValue(ref _DSETUPDATE, value, nameof(DSETUPDATE)); } }
        private string _CCATYPE; public string CCATYPE { get { return _CCATYPE; } set { SetValue(ref _CCATYPE, value, nameof(CCATYPE)); } }
        private string _CCATYPEDESC; public string CCATYPEDESC { get { return _CCATYPEDESC; } set { SetValue(ref _CCATYPEDESC, value, nameof(CCATYPEDESC)); } }
        /// <summary>
        /// DBCSTARTDATE is a non-nullable DateTime, so it is never empty and reads
        /// DateTime.MinValue when unset. DBCENDDATE is a string and may be empty. Check the end
        /// date for empty and parse it as dd/MM/yyyy before comparing it with the start.
        /// </summary>
        private DateTime _DBCSTARTDATE; public DateTime DBCSTARTDATE { get { return _DBCSTARTDATE; } set { SetValue(ref _DBCSTARTDATE, value, nameof(DBCSTARTDATE)); } }
        private string _DBCENDDATE; public string DBCENDDATE { get { return _DBCENDDATE; } set { SetValue(ref _DBCENDDATE, value, nameof(DBCENDDATE)); } }
        private string _CISINSECTYPE; public string CISINSECTYPE { get { return _CISINSECTYPE; } set { SetValue(ref _CISINSECTYPE, value, nameof(CISINSECTYPE)); } }
        private string _CISINISSUERNAME; public string CISINISSUERNAME { get { return _CISINISSUERNAME; } set { SetValue(ref _CISINISSUERNAME, value, nameof(CISINISSUERNAME)); } }
        private string _CRTANAME; public string CRTANAME { get { return _CRTANAME; } set { SetValue(ref _CRTANAME, value, nameof(CRTANAME)); } }
        /// <summary>
        /// NDIVINTAMT is an int, so it carries whole units only. A fractional amount cannot be
        /// stored without changing the type.
        /// </summary>
        private int _NDIVINTAMT; public int NDIVINTAMT { get { return _NDIVINTAMT; } set { SetValue(ref _NDIVINTAMT, value, nameof(NDIVINTAMT)); } }
        /// <summary>
        /// DBENPOSDATE is also not nullable and reads DateTime.MinValue when it is not set.
        /// </summary>
        private DateTime _DBENPOSDATE; public DateTime DBENPOSDATE { get { return _DBENPOSDATE; } set { SetValue(ref _DBENPOSDATE, value, nameof(DBENPOSDATE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
    }
}
