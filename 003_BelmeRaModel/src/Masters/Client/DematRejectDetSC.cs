/*
 * One rejected demat request of a client with the registrar's reason.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Carries the same string CCLIENTBOID and CDRFNUMBER properties as the other client rows, with
    /// the rejection code and reason kept as text beside the int NRTAID.
    /// </summary>
    public class DematRejectDetSC : ModelBase<DematRejectDetSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CDEMATPENDINGSTATUS; public string CDEMATPENDINGSTATUS { get { return _CDEMATPENDINGSTATUS; } set { SetValue(ref _CDEMATPENDINGSTATUS, value, nameof(CDEMATPENDINGSTATUS)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        /// <summary>
        /// DCLOSEDATE is a non-nullable DateTime, so a row where it was never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DCLOSEDATE; public DateTime DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        /// <summary>
        /// The accepted and rejected quantities are double while NDEMATREQQTY is int, so adding or
        /// comparing them promotes the int to double. For example, 100 requested against 60.0
        /// accepted plus 40.0 rejected compares as 100.0 == 100.0.
        /// </summary>
        private double _NDEMATACCEPTEDQTY; public double NDEMATACCEPTEDQTY { get { return _NDEMATACCEPTEDQTY; } set { SetValue(ref _NDEMATACCEPTEDQTY, value, nameof(NDEMATACCEPTEDQTY)); } }
        private double _NDEMATREJECTEDQTY; public double NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        private int _NDEMATREQQTY; public int NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
    }
}
