/*
 * One charge of the charge master report: code, description, DP fee flag, fixed, minimum, maximum, percentage and per-certificate amounts and the period.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The five charge amounts are plain doubles, so one that is never set reads 0 and cannot be
    /// told apart from a charge of 0. The period bounds are nullable and stay null when unset.
    /// </summary>
    public class ReportChargeMasterSC : ModelBase<ReportChargeMasterSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        /// <summary>
        /// CDPFEES is a string flag; the class accepts any value, null included.
        /// </summary>
        private string _CDPFEES; public string CDPFEES { get { return _CDPFEES; } set { SetValue(ref _CDPFEES, value, nameof(CDPFEES)); } }
        private double _NCHARGEFIXED; public double NCHARGEFIXED { get { return _NCHARGEFIXED; } set { SetValue(ref _NCHARGEFIXED, value, nameof(NCHARGEFIXED)); } }
        private double _NCHARGEMINIMUM; public double NCHARGEMINIMUM { get { return _NCHARGEMINIMUM; } set { SetValue(ref _NCHARGEMINIMUM, value, nameof(NCHARGEMINIMUM)); } }
        private double _NCHARGEMAXIMUM; public double NCHARGEMAXIMUM { get { return _NCHARGEMAXIMUM; } set { SetValue(ref _NCHARGEMAXIMUM, value, nameof(NCHARGEMAXIMUM)); } }
        /// <summary>
        /// A double with no scale fixed by the class, so whether 1.5 stands for 1.5 percent or 150
        /// percent is settled by the code that reads it.
        /// </summary>
        private double _NCHARGEPERCENTAGE; public double NCHARGEPERCENTAGE { get { return _NCHARGEPERCENTAGE; } set { SetValue(ref _NCHARGEPERCENTAGE, value, nameof(NCHARGEPERCENTAGE)); } }
        private double _NCHARGEPERCERTIFICATE; public double NCHARGEPERCERTIFICATE { get { return _NCHARGEPERCERTIFICATE; } set { SetValue(ref _NCHARGEPERCERTIFICATE, value, nameof(NCHARGEPERCERTIFICATE)); } }
        /// <summary>
        /// Either end of the period can be null. The class does not check that DFROMDATE is not
        /// after DTODATE.
        /// </summary>
        private DateTime? _DFROMDATE; public DateTime? DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime? _DTODATE; public DateTime? DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
