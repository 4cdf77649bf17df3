/*
 * One row of a BSDA or PAN export: the NACH mandate columns, or the BO with its opening date and BSDA
 * account or PAN.
 */
using System;

namespace BelmeRa.Model.Export
{
    /// <summary>
    /// Both row shapes live on one class, so every instance carries all eleven properties. A row
    /// filled only with NACH values keeps CCLIENTBOID, CCLIENTNAME and CBSDAPANDETAILS null and
    /// DACCOUNTOPENINGDATE at 0001-01-01. A BO row keeps the NACH strings null, nledgeramt 0 and
    /// dentrydate at 0001-01-01.
    /// </summary>
    public class TempBSDASC : ModelBase<TempBSDASC>
    {
        private string _cnachid; public string cnachid { get { return _cnachid; } set { SetValue(ref _cnachid, value, nameof(cnachid)); } }
        private string _Cclientid; public string Cclientid { get { return _Cclientid; } set { SetValue(ref _Cclientid, value, nameof(Cclientid)); } }
        private DateTime _dentrydate; public DateTime dentrydate { get { return _dentrydate; } set { SetValue(ref _dentrydate, value, nameof(dentrydate)); } }
        private string _cnach; public string cnach { get { return _cnach; } set { SetValue(ref _cnach, value, nameof(cnach)); } }
        /// <summary>
        /// A double, so amounts are binary floating point: 0.1 has no exact form, and sums should
        /// be rounded before display or comparison.
        /// </summary>
        private double _nledgeramt; public double nledgeramt { get { return _nledgeramt; } set { SetValue(ref _nledgeramt, value, nameof(nledgeramt)); } }
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        private string _cCompanynachid; public string cCompanynachid { get { return _cCompanynachid; } set { SetValue(ref _cCompanynachid, value, nameof(cCompanynachid)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        /// <summary>
        /// One string serves for both the BSDA account and the PAN, so which one a row holds
        /// depends on the export that filled it.
        /// </summary>
        private string _CBSDAPANDETAILS; public string CBSDAPANDETAILS { get { return _CBSDAPANDETAILS; } set { SetValue(ref _CBSDAPANDETAILS, value, nameof(CBSDAPANDETAILS)); } }
    }
}
