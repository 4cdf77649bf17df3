/*
 * Holds bill look-up criteria: bill number and date, client BO id and name, a from/to date range
 * and the firm number, with every change going through the inherited SetValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class BillZoomSC : ModelBase<BillZoomSC>
    {
        private string _CBILLNO;
        [Display(Name = "Bill No")]
        public string CBILLNO { get { return _CBILLNO; } set { SetValue(ref _CBILLNO, value, "CBILLNO"); } }

        /// <summary>
        /// The dates are nullable, so a date not yet chosen stays null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _DBILLDATE;
        [Display(Name = "Bill Date")]
        public DateTime? DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, "DBILLDATE"); } }

        private string _CCLIENTBOID;
        [Display(Name = "Bo Id")]
        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); } }

        private string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }

        private DateTime? _DFROMDATE;
        [Display(Name = "From Date")]
        public DateTime? DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, "DFROMDATE"); } }

        private DateTime? _DTODATE;
        [Display(Name = "To Date")]
        public DateTime? DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, "DTODATE"); } }

        /// <summary>
        /// The firm number has no Display attribute, unlike the other fields, and starts at zero
        /// until a caller sets it.
        /// </summary>
        private int _NFIRMNUMBER = 0;
        public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { base.SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

    }
}
