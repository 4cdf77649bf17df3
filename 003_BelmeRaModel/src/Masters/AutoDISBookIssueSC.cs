/*
 * Holds the values for issuing slip books in four classes. AutoDISBookIssueSC routes its setters
 * through SetValue, and AutoDISBookIssueParam carries the same values as plain auto-properties,
 * adding a file name and a without-inward-book flag. AutoDISBookClientSC names one client, and
 * AllottedClient returns a book number, start and end slip and a message per client. Dates in
 * AutoDISBookIssueSC never read as unset.
 */
using System;

namespace BelmeRa.Model.Masters
{
    public class AutoDISBookIssueSC : ModelBase<AutoDISBookIssueSC>
    {
        int _NFIRMNUMBER;
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        /// <summary>
        /// An unset date, default(DateTime), reads back as DateTime.Now, so a bound control shows
        /// today rather than year 1. The substitute is taken fresh on every read, so two reads can
        /// differ, and storing DateTime.MinValue cannot be told from never setting it. The to,
        /// dispatch, receipt and issue dates follow the same rule.
        /// </summary>
        DateTime _DACCOUNTFROMDATE;
        public DateTime DACCOUNTFROMDATE
        {
            get { return (_DACCOUNTFROMDATE == default(DateTime)) ? DateTime.Now : _DACCOUNTFROMDATE; }
            set { SetValue(ref _DACCOUNTFROMDATE, value, "DACCOUNTFROMDATE"); }
        }

        DateTime _DACCOUNTTODATE;
        public DateTime DACCOUNTTODATE
        {
            get { return (_DACCOUNTTODATE == default(DateTime)) ? DateTime.Now : _DACCOUNTTODATE; }
            set { SetValue(ref _DACCOUNTTODATE, value, "DACCOUNTTODATE"); }
        }

        string _CACCOUNTTYPE;
        public string CACCOUNTTYPE
        {
            get { return _CACCOUNTTYPE; }
            set { SetValue(ref _CACCOUNTTYPE, value, "CACCOUNTTYPE"); }
        }

        DateTime _DDATEOFDISPATCH;
        public DateTime DDATEOFDISPATCH
        {
            get { return (_DDATEOFDISPATCH == default(DateTime)) ? DateTime.Now : _DDATEOFDISPATCH; }
            set { SetValue(ref _DDATEOFDISPATCH, value, "DDATEOFDISPATCH"); }
        }

        /// <summary>
        /// Dispatch code and lot number are nullable here but plain int in AutoDISBookIssueParam,
        /// so copying values across needs a decision for null.
        /// </summary>
        int? _NDISPATCHCODE;
        public int? NDISPATCHCODE
        {
            get { return _NDISPATCHCODE; }
            set { SetValue(ref _NDISPATCHCODE, value, "NDISPATCHCODE"); }
        }

        /// <summary>
        /// A stored 0 reads back as -1, so 0 is never seen through the property. Any other value,
        /// negative ones included, passes through unchanged.
        /// </summary>
        int _NINSTRUCTIONTYPE;
        public int NINSTRUCTIONTYPE
        {
            get { return (_NINSTRUCTIONTYPE == 0) ? -1 : _NINSTRUCTIONTYPE; }
            set { SetValue(ref _NINSTRUCTIONTYPE, value, "NINSTRUCTIONTYPE"); }
        }

        int? _NLOTNO;
        public int? NLOTNO
        {
            get { return _NLOTNO; }
            set { SetValue(ref _NLOTNO, value, "NLOTNO"); }
        }

        /// <summary>
        /// Book number is a long here, in AutoDISBookIssueParam and in AllottedClient alike.
        /// </summary>
        long _NBOOKNO;
        public long NBOOKNO
        {
            get { return _NBOOKNO; }
            set { SetValue(ref _NBOOKNO, value, "NBOOKNO"); }
        }

        DateTime _DDATEOFRECEIPT;
        public DateTime DDATEOFRECEIPT
        {
            get { return (_DDATEOFRECEIPT == default(DateTime)) ? DateTime.Now : _DDATEOFRECEIPT; }
            set { SetValue(ref _DDATEOFRECEIPT, value, "DDATEOFRECEIPT"); }
        }
         DateTime _DDATEOFISSUE;
        public DateTime DDATEOFISSUE
        {
            get { return (_DDATEOFISSUE == default(DateTime)) ? DateTime.Now : _DDATEOFISSUE; }
            set { SetValue(ref _DDATEOFISSUE, value, "DDATEOFISSUE"); }
        }

        string _CSLIPNO;
        public string CSLIPNO
        {
            get { return _CSLIPNO; }
            set { SetValue(ref _CSLIPNO, value, "CSLIPNO"); }
        }
    }

    public class AutoDISBookClientSC
    {
        public int NFIRMNUMBER { set; get; }
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
    }

    public class AutoDISBookIssueParam
    {
        public int NFIRMNUMBER { get; set; }
        public DateTime DACCOUNTFROMDATE { get; set; }
        public DateTime DACCOUNTTODATE { get; set; }
        public string CACCOUNTTYPE { get; set; }
        public DateTime DDATEOFDISPATCH { get; set; }
        public int NINSTRUCTIONTYPE { get; set; }
        public int NLOTNO { get; set; }
        public long NBOOKNO { get; set; }
        public DateTime DDATEOFRECEIPT { get; set; }
        public int NDISPATCHCODE { get; set; }
        public string CFILENAME { get; set; }
        public DateTime DDATEOFISSUE { get; set; }
        public string CWITHOUTINWARDBOOK { get; set; }
        public string CSLIPNO { get; set; }
    }

    public class AllottedClient
    {
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public long NBOOKNO { get; set; }
        public string CSTARTSLIPNO { get; set; }
        public string CENDSLIPNO { get; set; }
        public string CMESSAGE { get; set; }
    }
}
