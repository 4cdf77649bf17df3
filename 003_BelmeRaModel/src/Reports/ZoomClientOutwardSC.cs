/*
 * One slip book sent out to a client, in the slip book zoom.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one client outward slip-book row. It has the same cheque fields as
    /// ZoomBranchOutwardSC, but with CCLIENTBOID in place of CBRANCHCODE and an added long
    /// NBOOKNUMBER. Each setter routes the backing field, value and nameof name through SetValue of
    /// ModelBase&lt;ZoomClientOutwardSC&gt;, and no property derives or checks a value.
    /// </summary>
    public class ZoomClientOutwardSC : ModelBase<ZoomClientOutwardSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CENDCHEQNO; public string CENDCHEQNO { get { return _CENDCHEQNO; } set { SetValue(ref _CENDCHEQNO, value, nameof(CENDCHEQNO)); } }
        private string _CLIENTNAME; public string CLIENTNAME { get { return _CLIENTNAME; } set { SetValue(ref _CLIENTNAME, value, nameof(CLIENTNAME)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTCHEQUENO; public string CSTARTCHEQUENO { get { return _CSTARTCHEQUENO; } set { SetValue(ref _CSTARTCHEQUENO, value, nameof(CSTARTCHEQUENO)); } }
        /// <summary>
        /// A long, so book numbers above the int limit of 2,147,483,647 fit here, unlike
        /// NBOOKNUMBER in ZentechExportReportSC.
        /// </summary>
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _NENDCHEQNO; public long NENDCHEQNO { get { return _NENDCHEQNO; } set { SetValue(ref _NENDCHEQNO, value, nameof(NENDCHEQNO)); } }
        /// <summary>
        /// The long start and end are stored apart from CSTARTCHEQUENO and CENDCHEQNO, so the text
        /// and numeric forms match only when both are set together.
        /// </summary>
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        private int _NTOTALCHEQUES; public int NTOTALCHEQUES { get { return _NTOTALCHEQUES; } set { SetValue(ref _NTOTALCHEQUES, value, nameof(NTOTALCHEQUES)); } }
    }
}
