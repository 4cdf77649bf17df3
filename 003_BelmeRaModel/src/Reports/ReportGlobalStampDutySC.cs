/*
 * One stamp duty line of a client's global bill.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one stamp duty row's values. Each setter passes the value and the property's name to
    /// SetValue. The class has no logic of its own, so nothing here links the duty, percentage,
    /// quantity and consideration amounts.
    /// </summary>
    public class ReportGlobalStampDutySC : ModelBase<ReportGlobalStampDutySC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CTRANTYPEDESCRIPTION; public string CTRANTYPEDESCRIPTION { get { return _CTRANTYPEDESCRIPTION; } set { SetValue(ref _CTRANTYPEDESCRIPTION, value, nameof(CTRANTYPEDESCRIPTION)); } }
        /// <summary>
        /// This DateTime is not nullable, so a row whose date is never set reads DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// Held as a double, so whole numbers stay exact only up to 2^53, that is
        /// 9,007,199,254,740,992.
        /// </summary>
        private double _NCDSLTRANSACTIONNO; public double NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private double _NCONSIDERATIONAMT; public double NCONSIDERATIONAMT { get { return _NCONSIDERATIONAMT; } set { SetValue(ref _NCONSIDERATIONAMT, value, nameof(NCONSIDERATIONAMT)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// This is stored as given and is not recomputed from NCONSIDERATIONAMT or
        /// NSTAMPDUTYPERCENTAGE when either of those changes.
        /// </summary>
        private double _NSTAMPDUTY; public double NSTAMPDUTY { get { return _NSTAMPDUTY; } set { SetValue(ref _NSTAMPDUTY, value, nameof(NSTAMPDUTY)); } }
        private double _NSTAMPDUTYPERCENTAGE; public double NSTAMPDUTYPERCENTAGE { get { return _NSTAMPDUTYPERCENTAGE; } set { SetValue(ref _NSTAMPDUTYPERCENTAGE, value, nameof(NSTAMPDUTYPERCENTAGE)); } }
        /// <summary>
        /// An int, unlike the double amounts above, so it can hold whole numbers only.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
