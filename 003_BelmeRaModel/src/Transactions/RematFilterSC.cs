/*
 * One remat request in the remat search: request number, date, maker and client.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one remat request for the search list, with SetValue-backed properties. The mixed-case
    /// names are passed to SetValue exactly as spelled by nameof.
    /// </summary>
    public class RematFilterSC : ModelBase<RematFilterSC>
    {
        private string _CReqFormNo; public string CReqFormNo { get { return _CReqFormNo; } set { SetValue(ref _CReqFormNo, value, nameof(CReqFormNo)); } }
        /// <summary>
        /// The remat date reads DateTime.MinValue until set.
        /// </summary>
        private DateTime _DRematDate; public DateTime DRematDate { get { return _DRematDate; } set { SetValue(ref _DRematDate, value, nameof(DRematDate)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// These client properties are lower case, unlike CCLIENTBOID and CCLIENTNAME in the other
        /// models, so anything matching by exact name treats them as different members.
        /// </summary>
        private string _cclientboid; public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, nameof(cclientboid)); } }
        private string _cclientname; public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value, nameof(cclientname)); } }
        /// <summary>
        /// Nfirmnumber is an int, the same type as RematParamSC.NFirmNumber.
        /// </summary>
        private int _Nfirmnumber; public int Nfirmnumber { get { return _Nfirmnumber; } set { SetValue(ref _Nfirmnumber, value, nameof(Nfirmnumber)); } }
    }
}
