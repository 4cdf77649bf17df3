/*
 * Holds one reconciliation row comparing a client's transaction balance with its holding for one
 * ISIN, keyed by DP ID and BO ID, with client and ISIN names for display. The three quantities are
 * nullable, so a side with no value stays empty instead of reading as zero. All setters go through
 * the inherited SetValue.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class RecoTranHoldingDP57SC : ModelBase<RecoTranHoldingDP57SC>
    {
        private long _ndpid;
        [Display(Name = "DP ID")]
        public long ndpid { get { return _ndpid; } set { SetValue(ref _ndpid, value, "ndpid"); } }

        private string _cclientboid;
        [Display(Name = "BO ID")]
        public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, "cclientboid"); } }

        private string _cclientname;
        [Display(Name = "Client Name")]
        public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value, "cclientname"); } }

        private string _cisincode;
        [Display(Name = "ISIN")]
        public string cisincode { get { return _cisincode; } set { SetValue(ref _cisincode, value, "cisincode"); } }

        private string _cisinshortname;
        [Display(Name = "ISIN Name")]
        public string cisinshortname { get { return _cisinshortname; } set { SetValue(ref _cisinshortname, value, "cisinshortname"); } }

        private double? _ntranbalance;
        [Display(Name = "Tran Balance")]
        public double? ntranbalance { get { return _ntranbalance; } set { SetValue(ref _ntranbalance, value, "ntranbalance"); } }

        private double? _nholdingqty;
        [Display(Name = "Holding")]
        public double? nholdingqty { get { return _nholdingqty; } set { SetValue(ref _nholdingqty, value, "nholdingqty"); } }

        /// <summary>
        /// The difference is stored as supplied, not recomputed from the balance and holding above.
        /// A null here stays null even when both of those have values.
        /// </summary>
        private double? _ndifference;
        [Display(Name = "Difference")]
        public double? ndifference { get { return _ndifference; } set { SetValue(ref _ndifference, value, "ndifference"); } }
    }
}
