/*
 * One row of a report as BuyerDetailsLogBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// A row type of seventeen properties, each with a backing field set through the inherited
    /// SetValue: eleven strings, one int, two doubles and three DateTime values.
    /// </summary>
    public class DPU9LogSC : ModelBase<DPU9LogSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NSEQUENCENO and NBATCHNO are doubles, not integer types. Whole numbers stay exact up to
        /// 2^53, but comparing them for equality after arithmetic can miss because of rounding.
        /// </summary>
        private double _NSEQUENCENO; public double NSEQUENCENO { get { return _NSEQUENCENO; } set { SetValue(ref _NSEQUENCENO, value, nameof(NSEQUENCENO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CSELLERPAN; public string CSELLERPAN { get { return _CSELLERPAN; } set { SetValue(ref _CSELLERPAN, value, nameof(CSELLERPAN)); } }
        private string _CBUYERBOID; public string CBUYERBOID { get { return _CBUYERBOID; } set { SetValue(ref _CBUYERBOID, value, nameof(CBUYERBOID)); } }
        /// <summary>
        /// CBUYERPANEXMPTIONFLAG and CBUYERPANEXEMPTIONFLAG are spelled differently and are two
        /// distinct properties with their own backing fields, so a value set on one is not seen
        /// through the other.
        /// </summary>
        private string _CBUYERPANEXMPTIONFLAG; public string CBUYERPANEXMPTIONFLAG { get { return _CBUYERPANEXMPTIONFLAG; } set { SetValue(ref _CBUYERPANEXMPTIONFLAG, value, nameof(CBUYERPANEXMPTIONFLAG)); } }
        private string _CBUYERPAN; public string CBUYERPAN { get { return _CBUYERPAN; } set { SetValue(ref _CBUYERPAN, value, nameof(CBUYERPAN)); } }
        private string _CACTIVEDELINKED; public string CACTIVEDELINKED { get { return _CACTIVEDELINKED; } set { SetValue(ref _CACTIVEDELINKED, value, nameof(CACTIVEDELINKED)); } }
        /// <summary>
        /// The three DateTime members are non-nullable, so a row missing one of them reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DSETUPDATE; public DateTime DSETUPDATE { get { return _DSETUPDATE; } set { SetValue(ref _DSETUPDATE, value, nameof(DSETUPDATE)); } }
        private DateTime _DLINKACTIVATEDDATE; public DateTime DLINKACTIVATEDDATE { get { return _DLINKACTIVATEDDATE; } set { SetValue(ref _DLINKACTIVATEDDATE, value, nameof(DLINKACTIVATEDDATE)); } }
        private DateTime _DOTPDATETIME; public DateTime DOTPDATETIME { get { return _DOTPDATETIME; } set { SetValue(ref _DOTPDATETIME, value, nameof(DOTPDATETIME)); } }
        private string _CUSERID; public string CUSERID { get { return _CUSERID; } set { SetValue(ref _CUSERID, value, nameof(CUSERID)); } }
        /// <summary>
        /// CSELLERPANEXEMPTIONFLAG, like the other flags here, is a string, so any flag value
        /// compares as text, case included.
        /// </summary>
        private string _CSELLERPANEXEMPTIONFLAG; public string CSELLERPANEXEMPTIONFLAG { get { return _CSELLERPANEXEMPTIONFLAG; } set { SetValue(ref _CSELLERPANEXEMPTIONFLAG, value, nameof(CSELLERPANEXEMPTIONFLAG)); } }
        private string _CBUYERPANEXEMPTIONFLAG; public string CBUYERPANEXEMPTIONFLAG { get { return _CBUYERPANEXEMPTIONFLAG; } set { SetValue(ref _CBUYERPANEXEMPTIONFLAG, value, nameof(CBUYERPANEXEMPTIONFLAG)); } }
        private string _CTRANSACTIONSOURCE; public string CTRANSACTIONSOURCE { get { return _CTRANSACTIONSOURCE; } set { SetValue(ref _CTRANSACTIONSOURCE, value, nameof(CTRANSACTIONSOURCE)); } }
        private double _NBATCHNO; public double NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
    }
}
