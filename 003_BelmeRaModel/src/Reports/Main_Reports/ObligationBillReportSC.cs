/*
 * Defines three row shapes for obligation billing: the clients for a bill run, one bill line per
 * client with its amount, round-off and difference, and a zoom row that breaks a bill into
 * per-transaction obligation, fee description, stamp duty and separate tax components. All three
 * inherit ModelBase over themselves and route each setter through SetValue with nameof, so
 * renaming a property keeps the name passed along in step. None of the classes computes anything,
 * and every amount is stored exactly as assigned.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// The client list row shares firm number, BOID, name and branch code with
    /// ObligationBillReportSC under identical Display captions, and adds family, group and DP
    /// status description columns.
    /// </summary>
    [Serializable]
    public class ObligationBillClientListSC : ModelBase<ObligationBillClientListSC>
    {
        /// <summary>
        /// An int, so an unassigned row reads firm 0, which cannot be told apart from a real firm
        /// numbered 0.
        /// </summary>
        private int _NFIRMNUMBER;
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); }
        }

        private string _CCLIENTBOID;
        [Display(Name = "Client BOID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); }
        }

        private string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); }
        }

        private string _CBRANCHCODE;
        [Display(Name = "Branch Code")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); }
        }

        private string _CFAMILYCODE;
        [Display(Name = "Family Code")]
        public string CFAMILYCODE
        {
            get { return _CFAMILYCODE; }
            set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); }
        }

        private string _CGROUPCODE;
        [Display(Name = "Group Code")]
        public string CGROUPCODE
        {
            get { return _CGROUPCODE; }
            set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); }
        }

        /// <summary>
        /// Holds the status as descriptive text, not a code, so any comparison against it depends
        /// on the exact wording supplied.
        /// </summary>
        private string _CDPSTATUSDESCRIPTION;
        [Display(Name = "DP Status Desc")]
        public string CDPSTATUSDESCRIPTION
        {
            get { return _CDPSTATUSDESCRIPTION; }
            set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); }
        }
    }

    /// <summary>
    /// One bill line per client; it repeats the client identity and branch fields rather than
    /// pointing at a client list row, so each row is self-contained when serialized.
    /// </summary>
    [Serializable]
    public class ObligationBillReportSC : ModelBase<ObligationBillReportSC>
    {
        private int _NFIRMNUMBER;
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); }
        }

        private string _CCLIENTBOID;
        [Display(Name = "Client BOID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); }
        }

        private string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); }
        }

        /// <summary>
        /// A client code separate from CCLIENTBOID; the two are set independently and nothing here
        /// ties them together.
        /// </summary>
        private string _CLDCLIENTCODE;
        [Display(Name = "LD Client Code")]
        public string CLDCLIENTCODE
        {
            get { return _CLDCLIENTCODE; }
            set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); }
        }

        private string _CBRANCHCODE;
        [Display(Name = "Branch Code")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); }
        }
        private string _CBRANCHNAME;
        [Display(Name = "Branch Name")]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); }
        }

        /// <summary>
        /// NBILLAMT, NROUNDOFF and NDIFFERENCE are three independent doubles. The class never
        /// derives one from the others, so code that fills a row must set all three consistently
        /// itself, and any it skips stay at 0.
        /// </summary>
        private double _NBILLAMT;
        [Display(Name = "Obligation Bill Amt")]
        public double NBILLAMT
        {
            get { return _NBILLAMT; }
            set { SetValue(ref _NBILLAMT, value, nameof(NBILLAMT)); }
        }

        private double _NROUNDOFF;
        [Display(Name = "Round Off Amt")]
        public double NROUNDOFF
        {
            get { return _NROUNDOFF; }
            set { SetValue(ref _NROUNDOFF, value, nameof(NROUNDOFF)); }
        }

        private double _NDIFFERENCE;
        [Display(Name = "Difference")]
        public double NDIFFERENCE
        {
            get { return _NDIFFERENCE; }
            set { SetValue(ref _NDIFFERENCE, value, nameof(NDIFFERENCE)); }
        }
    }

    /// <summary>
    /// Zoom row behind a bill, one record per transaction and security, with the obligation amount,
    /// stamp duty and each tax kind in its own column.
    /// </summary>
    [Serializable]

    public class ObligationBillReportZoomSC : ModelBase<ObligationBillReportZoomSC>
    {
        #region Property
        /// <summary>
        /// Unlike the other classes, the Display names here repeat the raw property names, so any
        /// view that reads these labels shows the column identifiers as captions.
        /// </summary>
        private DateTime _DTRANSACTIONDATE;
        [Display(Name = "DTRANSACTIONDATE")]
        public DateTime DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE));
            }
        }
        private string _CISINCODE;
        [Display(Name = "CISINCODE")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); }
        }
        private string _CISINNAME;
        [Display(Name = "CISINNAME")]
        public string CISINNAME
        {
            get { return _CISINNAME; }
            set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); }
        }
        /// <summary>
        /// Lowercase names such as this one, nservicetaxkerala and nstampduty are part of the
        /// public surface; renaming them changes the nameof value passed to SetValue and breaks
        /// anything that refers to them by name.
        /// </summary>
        private string _cnewfeesdescription;
        [Display(Name = "cnewfeesdescription")]
        public string cnewfeesdescription
        {
            get { return _cnewfeesdescription; }
            set { SetValue(ref _cnewfeesdescription, value, nameof(cnewfeesdescription)); }
        }
        private double _NOBLIGATIONAMT;
        [Display(Name = "NOBLIGATIONAMT")]
        public double NOBLIGATIONAMT
        {
            get { return _NOBLIGATIONAMT; }
            set { SetValue(ref _NOBLIGATIONAMT, value, nameof(NOBLIGATIONAMT)); }
        }
        /// <summary>
        /// Each tax kind has its own double rather than one total. A row that carries only some of
        /// them leaves the rest at 0, so a total has to add every column; for example, 10 CGST + 10
        /// SGST + 0 IGST + 0 UGST gives 20.
        /// </summary>
        private double _NSERVICETAX;
        [Display(Name = "NSERVICETAX")]
        public double NSERVICETAX
        {
            get { return _NSERVICETAX; }
            set { SetValue(ref _NSERVICETAX, value, nameof(NSERVICETAX)); }
        }
        private double _NSWACHBHARATCESS;
        [Display(Name = "NSWACHBHARATCESS")]
        public double NSWACHBHARATCESS
        {
            get { return _NSWACHBHARATCESS; }
            set { SetValue(ref _NSWACHBHARATCESS, value, nameof(NSWACHBHARATCESS)); }
        }
        private double _NKRISHIKALYANCESS;
        [Display(Name = "NKRISHIKALYANCESS")]
        public double NKRISHIKALYANCESS
        {
            get { return _NKRISHIKALYANCESS; }
            set { SetValue(ref _NKRISHIKALYANCESS, value, nameof(NKRISHIKALYANCESS)); }
        }
        private double _NCGSTSTAX;
        [Display(Name = "NCGSTSTAX")]
        public double NCGSTSTAX
        {
            get { return _NCGSTSTAX; }
            set { SetValue(ref _NCGSTSTAX, value, nameof(NCGSTSTAX)); }
        }
        private double _NSGSTSTAX;
        [Display(Name = "NSGSTSTAX")]
        public double NSGSTSTAX
        {
            get { return _NSGSTSTAX; }
            set { SetValue(ref _NSGSTSTAX, value, nameof(NSGSTSTAX)); }
        }
        private double _NIGSTSTAX;
        [Display(Name = "NIGSTSTAX")]
        public double NIGSTSTAX
        {
            get { return _NIGSTSTAX; }
            set { SetValue(ref _NIGSTSTAX, value, nameof(NIGSTSTAX)); }
        }
        private double _NUGSTSTAX;
        [Display(Name = "NUGSTSTAX")]
        public double NUGSTSTAX
        {
            get { return _NUGSTSTAX; }
            set { SetValue(ref _NUGSTSTAX, value, nameof(NUGSTSTAX)); }
        }
        private double _nservicetaxkerala;
        [Display(Name = "nservicetaxkerala")]
        public double nservicetaxkerala
        {
            get { return _nservicetaxkerala; }
            set { SetValue(ref _nservicetaxkerala, value, nameof(nservicetaxkerala)); }
        }
        /// <summary>
        /// Stamp duty is held apart from the tax columns above, so a sum of the tax columns alone
        /// does not include it.
        /// </summary>
        private double _nstampduty;
        [Display(Name = "nstampduty")]

        public double nstampduty
        {
            get { return _nstampduty; }
            set { SetValue(ref _nstampduty, value, nameof(nstampduty)); }
        }
        #endregion
    }
}
