/*
 * Models a sub-broker tracker with three row shapes and a parameter class.
 * ReportSubbrokertrackerSC carries a client BO id and name with nullable debit and credit totals.
 * ReportSubbrokertrackerZoomSC holds, for each counter DP id, the total, off-market and
 * inter-depository figures. ReportSubbrokertrackerSubZoomSC lists dated ISIN lines, each with an
 * instruction and a quantity. The parameter class extends ReportBaseSC and adds counter DP,
 * counter beneficiary id, client name and debit/credit values; two of these match by name the zoom
 * row's hidden counter fields. None of the Display attributes in this file set Order, so the
 * column order is left to the grid.
 */
using BelmeRa.Model.Reports;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds filter values for the tracker views. Because it inherits ReportBaseSC, the base
    /// class's properties come along with the six declared here.
    /// </summary>
    public class ReportSubbrokertrackerParam : ReportBaseSC
    {
        private string _ccounterdp;
        private string _ccounterbenid;
        private string _cdrcr;
        private string _CCLIENTNAME;
        private string _CDEBITCREDIT;
        private string _CCOUNTDP;

        /// <summary>
        /// ccounterdp and CCOUNTDP are separate properties with separate backing fields, so setting
        /// one never changes the other.
        /// </summary>
        [Display(Name = "Counter DP")]
        public string ccounterdp
        {
            get { return _ccounterdp; }
            set
            {
                SetValue(ref _ccounterdp, value, "ccounterdp");
            }
        }
        [Display(Name = "Counter Ben Id")]
        public string ccounterbenid
        {
            get { return _ccounterbenid; }
            set
            {
                SetValue(ref _ccounterbenid, value, "ccounterbenid");
            }
        }
        /// <summary>
        /// cdrcr and CDEBITCREDIT both display as Dr/Cr but store their values independently, so
        /// assigning one leaves the other untouched.
        /// </summary>
        [Display(Name = "Dr/Cr")]
        public string cdrcr
        {
            get { return _cdrcr; }
            set
            {
                SetValue(ref _cdrcr, value, "cdrcr");
            }
        }
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set
            {
                SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
            }
        }
        [Display(Name = "Dr/Cr")]
        public string CDEBITCREDIT
        {
            get { return _CDEBITCREDIT; }
            set
            {
                SetValue(ref _CDEBITCREDIT, value, "CDEBITCREDIT");
            }
        }
        /// <summary>
        /// Unlike the similar ccounterdp, this is hidden from generated fields, so it does not
        /// appear in an auto-built form.
        /// </summary>
        [Display(Name = "Counter DP Id", AutoGenerateField = false)]
        public string CCOUNTDP
        {
            get { return _CCOUNTDP; }
            set
            {
                SetValue(ref _CCOUNTDP, value, "CCOUNTDP");
            }
        }

    }
    /// <summary>
    /// The top-level row holds one client's BO id and name with the two totals. It also carries a
    /// hidden serial number, SRNO, that never becomes a column.
    /// </summary>
    public class ReportSubbrokertrackerSC : ModelBase<ReportSubbrokertrackerSC>
    {
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        private long? _NTOTDRECS;
        private long? _NTOTCRECS;
        private Int32 _SRNO;

        [Display(Name = "Bo Id")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set
            {
                SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
            }
        }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set
            {
                SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
            }
        }
        /// <summary>
        /// This is a nullable long, so a client with no value reads as null rather than zero, and
        /// code that adds these totals must handle null.
        /// </summary>
        [Display(Name = "Debit Id")]
        public long? NTOTDRECS
        {
            get { return _NTOTDRECS; }
            set
            {
                SetValue(ref _NTOTDRECS, value, "NTOTDRECS");
            }
        }
        [Display(Name = "Credit Id")]
        public long? NTOTCRECS
        {
            get { return _NTOTCRECS; }
            set
            {
                SetValue(ref _NTOTCRECS, value, "NTOTCRECS");
            }
        }
        [Display(Name = "Sr No", AutoGenerateField = false)]
        public Int32 SRNO
        {
            get { return _SRNO; }
            set
            {
                SetValue(ref _SRNO, value, "SRNO");
            }
        }

    }
    /// <summary>
    /// The deepest row holds one dated ISIN line with its instruction and quantity.
    /// </summary>
    public class ReportSubbrokertrackerSubZoomSC : ModelBase<ReportSubbrokertrackerSubZoomSC>
    {
        private DateTime _DTRANSACTIONDATE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private int _NFEESCODE;
        private double _NQTY;
        private string _CFEESCODEDESC;

        [Display(Name = "Transaction Date")]
        public DateTime DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");
            }
        }
        [Display(Name = "Isin")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set
            {
                SetValue(ref _CISINCODE, value, "CISINCODE");
            }
        }
        [Display(Name = "Isin Name")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set
            {
                SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME");
            }
        }
        /// <summary>
        /// CFEESCODEDESC is the visible Instruction column. NFEESCODE holds the numeric code under
        /// the same display name but is hidden, so only one Instruction column is generated.
        /// </summary>
        [Display(Name = "Instruction")]
        public string CFEESCODEDESC
        {
            get { return _CFEESCODEDESC; }
            set
            {
                SetValue(ref _CFEESCODEDESC, value, "CFEESCODEDESC");
            }
        }
        [Display(Name = "Instruction", AutoGenerateField = false)]
        public int NFEESCODE
        {
            get { return _NFEESCODE; }
            set
            {
                SetValue(ref _NFEESCODE, value, "NFEESCODE");
            }
        }
        /// <summary>
        /// Stored as a double, so fractional quantities are kept; it is shown under the Credit Qty
        /// heading.
        /// </summary>
        [Display(Name = "Credit Qty")]
        public double NQTY
        {
            get { return _NQTY; }
            set
            {
                SetValue(ref _NQTY, value, "NQTY");
            }
        }

    }
    /// <summary>
    /// The middle row holds, for each counter DP id, the total, off-market and inter-depository
    /// figures, plus hidden counter DP and beneficiary id values.
    /// </summary>
    public class ReportSubbrokertrackerZoomSC : ModelBase<ReportSubbrokertrackerZoomSC>
    {
        private string _CCOUNTDP;
        private int _NOFFREC;
        private int _NINTREC;
        private int _NTOTALREC;
        private string _CCOUNTERDP;
        private string _CCOUNTERBENID;

        [Display(Name = "Counter Dp Id")]
        public string CCOUNTDP
        {
            get { return _CCOUNTDP; }
            set
            {
                SetValue(ref _CCOUNTDP, value, "CCOUNTDP");
            }
        }
        [Display(Name = "Total")]
        public int NTOTALREC
        {
            get { return _NTOTALREC; }
            set
            {
                SetValue(ref _NTOTALREC, value, "NTOTALREC");
            }
        }
        [Display(Name = "Off Market")]
        public int NOFFREC
        {
            get { return _NOFFREC; }
            set
            {
                SetValue(ref _NOFFREC, value, "NOFFREC");
            }
        }
        [Display(Name = "InterDep")]
        public int NINTREC
        {
            get { return _NINTREC; }
            set
            {
                SetValue(ref _NINTREC, value, "NINTREC");
            }
        }
        /// <summary>
        /// This is hidden but kept on the row together with CCOUNTERBENID. Both match by name the
        /// parameter class's ccounterdp and ccounterbenid.
        /// </summary>
        [Display(Name = "Counter DP", AutoGenerateField = false)]
        public string CCOUNTERDP
        {
            get { return _CCOUNTERDP; }
            set
            {
                SetValue(ref _CCOUNTERDP, value, "CCOUNTERDP");
            }
        }
        [Display(Name = "Counter Ben Id", AutoGenerateField = false)]
        public string CCOUNTERBENID
        {
            get { return _CCOUNTERBENID; }
            set
            {
                SetValue(ref _CCOUNTERBENID, value, "CCOUNTERBENID");
            }
        }
    }
}
