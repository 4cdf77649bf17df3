/*
 * The first page of a client's printed global bill: charges and taxes.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Carries one fee line on the first page of a client's global bill: bill and invoice numbers,
    /// client and branch details, the period and bill dates, the fee, and each tax as a percent and
    /// an amount. Every setter hands its backing field, value and nameof name to SetValue of
    /// ModelBase&lt;vwRptGlobBillFirstPageSC&gt;. No property computes a tax or total, so each
    /// amount is whatever the filler supplied.
    /// </summary>
    public class vwRptGlobBillFirstPageSC : ModelBase<vwRptGlobBillFirstPageSC>
    {
        /// <summary>
        /// The bill number is held both as text here and as the long nbillnumber. The two are
        /// separate fields and match only if both are set.
        /// </summary>
        private string _cBillnumber; public string cBillnumber { get { return _cBillnumber; } set { SetValue(ref _cBillnumber, value, nameof(cBillnumber)); } }
        private string _cBranchCode; public string cBranchCode { get { return _cBranchCode; } set { SetValue(ref _cBranchCode, value, nameof(cBranchCode)); } }
        private string _cBranchName; public string cBranchName { get { return _cBranchName; } set { SetValue(ref _cBranchName, value, nameof(cBranchName)); } }
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        /// <summary>
        /// cClientBoId1 is a separate string from cClientBoId, and nothing here links them.
        /// </summary>
        private string _cClientBoId1; public string cClientBoId1 { get { return _cClientBoId1; } set { SetValue(ref _cClientBoId1, value, nameof(cClientBoId1)); } }
        private string _CCLIENTGSTNO; public string CCLIENTGSTNO { get { return _CCLIENTGSTNO; } set { SetValue(ref _CCLIENTGSTNO, value, nameof(CCLIENTGSTNO)); } }
        private string _cClientName; public string cClientName { get { return _cClientName; } set { SetValue(ref _cClientName, value, nameof(cClientName)); } }
        private string _CCLIENTSERVICESTATE; public string CCLIENTSERVICESTATE { get { return _CCLIENTSERVICESTATE; } set { SetValue(ref _CCLIENTSERVICESTATE, value, nameof(CCLIENTSERVICESTATE)); } }
        /// <summary>
        /// The bill and period dates are strings, not DateTime, so they sort and compare as text.
        /// </summary>
        private string _cDBilldate; public string cDBilldate { get { return _cDBilldate; } set { SetValue(ref _cDBilldate, value, nameof(cDBilldate)); } }
        private string _cDEndTransactionDate; public string cDEndTransactionDate { get { return _cDEndTransactionDate; } set { SetValue(ref _cDEndTransactionDate, value, nameof(cDEndTransactionDate)); } }
        private string _cDpStatusDescription; public string cDpStatusDescription { get { return _cDpStatusDescription; } set { SetValue(ref _cDpStatusDescription, value, nameof(cDpStatusDescription)); } }
        private string _cDStartTransactionDate; public string cDStartTransactionDate { get { return _cDStartTransactionDate; } set { SetValue(ref _cDStartTransactionDate, value, nameof(cDStartTransactionDate)); } }
        private string _cFamilyName; public string cFamilyName { get { return _cFamilyName; } set { SetValue(ref _cFamilyName, value, nameof(cFamilyName)); } }
        /// <summary>
        /// The fee description and the int nFeescode are stored separately, with no lookup between
        /// them.
        /// </summary>
        private string _cFeesDescription; public string cFeesDescription { get { return _cFeesDescription; } set { SetValue(ref _cFeesDescription, value, nameof(cFeesDescription)); } }
        private string _cgstservicestatenumber; public string cgstservicestatenumber { get { return _cgstservicestatenumber; } set { SetValue(ref _cgstservicestatenumber, value, nameof(cgstservicestatenumber)); } }
        /// <summary>
        /// The invoice number has the same text-and-long pairing as the bill number, with
        /// ninvoicenumber as the long form.
        /// </summary>
        private string _cinvoicenumber; public string cinvoicenumber { get { return _cinvoicenumber; } set { SetValue(ref _cinvoicenumber, value, nameof(cinvoicenumber)); } }
        private string _coblcclientstate; public string coblcclientstate { get { return _coblcclientstate; } set { SetValue(ref _coblcclientstate, value, nameof(coblcclientstate)); } }
        private string _dBilldate; public string dBilldate { get { return _dBilldate; } set { SetValue(ref _dBilldate, value, nameof(dBilldate)); } }
        /// <summary>
        /// nBillAmount and nBillvalue are independent doubles, and neither is derived from the
        /// other or from the tax fields.
        /// </summary>
        private double _nBillAmount; public double nBillAmount { get { return _nBillAmount; } set { SetValue(ref _nBillAmount, value, nameof(nBillAmount)); } }
        private long _nbillnumber; public long nbillnumber { get { return _nbillnumber; } set { SetValue(ref _nbillnumber, value, nameof(nbillnumber)); } }
        private double _nBillvalue; public double nBillvalue { get { return _nBillvalue; } set { SetValue(ref _nBillvalue, value, nameof(nBillvalue)); } }
        /// <summary>
        /// Each tax keeps its percent and its amount in separate doubles. NCGSTSTAX is not computed
        /// from NCGSTPERCENT, so the two agree only as far as the filler makes them agree.
        /// </summary>
        private double _NCGSTPERCENT; public double NCGSTPERCENT { get { return _NCGSTPERCENT; } set { SetValue(ref _NCGSTPERCENT, value, nameof(NCGSTPERCENT)); } }
        private double _NCGSTSTAX; public double NCGSTSTAX { get { return _NCGSTSTAX; } set { SetValue(ref _NCGSTSTAX, value, nameof(NCGSTSTAX)); } }
        /// <summary>
        /// A double stored as given.
        /// </summary>
        private double _nDiffChg; public double nDiffChg { get { return _nDiffChg; } set { SetValue(ref _nDiffChg, value, nameof(nDiffChg)); } }
        private int _nFeescode; public int nFeescode { get { return _nFeescode; } set { SetValue(ref _nFeescode, value, nameof(nFeescode)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
        /// <summary>
        /// The IGST percent and amount pair follows the same rule as CGST and is not computed here.
        /// </summary>
        private double _NIGSTPERCENT; public double NIGSTPERCENT { get { return _NIGSTPERCENT; } set { SetValue(ref _NIGSTPERCENT, value, nameof(NIGSTPERCENT)); } }
        private double _NIGSTSTAX; public double NIGSTSTAX { get { return _NIGSTSTAX; } set { SetValue(ref _NIGSTSTAX, value, nameof(NIGSTSTAX)); } }
        private long _ninvoicenumber; public long ninvoicenumber { get { return _ninvoicenumber; } set { SetValue(ref _ninvoicenumber, value, nameof(ninvoicenumber)); } }
        /// <summary>
        /// This percent and amount pair is likewise stored independently.
        /// </summary>
        private double _NSERVICETAXKERALA; public double NSERVICETAXKERALA { get { return _NSERVICETAXKERALA; } set { SetValue(ref _NSERVICETAXKERALA, value, nameof(NSERVICETAXKERALA)); } }
        private double _NSERVICETAXKERALAPERCENT; public double NSERVICETAXKERALAPERCENT { get { return _NSERVICETAXKERALAPERCENT; } set { SetValue(ref _NSERVICETAXKERALAPERCENT, value, nameof(NSERVICETAXKERALAPERCENT)); } }
        private double _NSGSTPERCENT; public double NSGSTPERCENT { get { return _NSGSTPERCENT; } set { SetValue(ref _NSGSTPERCENT, value, nameof(NSGSTPERCENT)); } }
        private double _NSGSTSTAX; public double NSGSTSTAX { get { return _NSGSTSTAX; } set { SetValue(ref _NSGSTSTAX, value, nameof(NSGSTSTAX)); } }
        /// <summary>
        /// A double that reads 0 when unset.
        /// </summary>
        private double _NSTAMPDUTY; public double NSTAMPDUTY { get { return _NSTAMPDUTY; } set { SetValue(ref _NSTAMPDUTY, value, nameof(NSTAMPDUTY)); } }
        /// <summary>
        /// The UGST pair ends the tax fields, and its amount is not computed from its percent.
        /// </summary>
        private double _NUGSTPERCENT; public double NUGSTPERCENT { get { return _NUGSTPERCENT; } set { SetValue(ref _NUGSTPERCENT, value, nameof(NUGSTPERCENT)); } }
        private double _NUGSTSTAX; public double NUGSTSTAX { get { return _NUGSTSTAX; } set { SetValue(ref _NUGSTSTAX, value, nameof(NUGSTSTAX)); } }
    }
}
