/*
 * Holds one side-by-side reconciliation row. It carries BO ID, ISIN, holding quantity, holding
 * type and file type from the back office, followed by the same five values under a second group.
 * GroupName places each set under its own header, so the two sides line up field for field. All
 * values go through the inherited SetValue with the property name as a string.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class RecoTranHoldingDPM3SC : ModelBase<RecoTranHoldingDPM3SC>
    {
        /// <summary>
        /// Display names repeat on both sides (BO ID, ISIN, Holding, Holding Type, File Type), so
        /// only GroupName tells the columns apart. A grid that ignores GroupName shows each header
        /// twice.
        /// </summary>
        private string _cbackclientboid;
        [Display(Name="BO ID",GroupName = "Back Office Holding")]
        public string cbackclientboid { get { return _cbackclientboid; } set { SetValue(ref _cbackclientboid, value, "cbackclientboid"); } }

        private string _cbackisincode;
        [Display(Name = "ISIN", GroupName = "Back Office Holding")]
        public string cbackisincode { get { return _cbackisincode; } set { SetValue(ref _cbackisincode, value, "cbackisincode"); } }

        /// <summary>
        /// Quantities and type codes are non-nullable longs, so a row found on only one side shows
        /// 0 for the other side's numbers. A real 0 and a missing entry look the same, while the
        /// missing side's BO ID and ISIN stay null.
        /// </summary>
        private long _nbackholdqty;
        [Display(Name = "Holding", GroupName = "Back Office Holding")]
        public long nbackholdqty { get { return _nbackholdqty; } set { SetValue(ref _nbackholdqty, value, "nbackholdqty"); } }

        private long _nbackholdtype;
        [Display(Name = "Holding Type", GroupName = "Back Office Holding")]
        public long nbackholdtype { get { return _nbackholdtype; } set { SetValue(ref _nbackholdtype, value, "nbackholdtype"); } }

        private long _nbackfiletype;
        [Display(Name = "File Type", GroupName = "Back Office Holding")]
        public long nbackfiletype { get { return _nbackfiletype; } set { SetValue(ref _nbackfiletype, value, "nbackfiletype"); } }


        private string _ccdslclientboid;
        [Display(Name = "BO ID", GroupName = "MELVONO Holding")]
        public string ccdslclientboid { get { return _ccdslclientboid; } set { SetValue(ref _ccdslclientboid, value, "ccdslclientboid"); } }

        private string _ccdslisincode;
        [Display(Name = "ISIN", GroupName = "MELVONO Holding")]
        public string ccdslisincode { get { return _ccdslisincode; } set { SetValue(ref _ccdslisincode, value, "ccdslisincode"); } }

        private long _ncdslholdqty;
        [Display(Name = "Holding", GroupName = "MELVONO Holding")]
        public long ncdslholdqty { get { return _ncdslholdqty; } set { SetValue(ref _ncdslholdqty, value, "ncdslholdqty"); } }

        private long _ncdslholdtype;
        [Display(Name = "Holding Type", GroupName = "MELVONO Holding")]
        public long ncdslholdtype { get { return _ncdslholdtype; } set { SetValue(ref _ncdslholdtype, value, "ncdslholdtype"); } }

        private long _ncdslfiletype;
        [Display(Name = "File Type", GroupName = "MELVONO Holding")]
        public long ncdslfiletype { get { return _ncdslfiletype; } set { SetValue(ref _ncdslfiletype, value, "ncdslfiletype"); } }

    }
}
