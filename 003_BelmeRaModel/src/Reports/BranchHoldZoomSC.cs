/*
 * Holds one client row of a holding drill-down: client BOID and name, settlement, holding
 * description, quantity, market rate and market value, with the firm number and numeric holding
 * type hidden. Each property writes its private backing field through the inherited SetValue by
 * reference. No date properties are declared, so only DataAnnotations is imported.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class BranchHoldZoomSC : ModelBase<BranchHoldZoomSC>
    {
        #region DEFAULT STYLE
        //---------------------------------------------------------
        private int _NFIRMNUMBER;
        [Display(Name = "NFIRMNUMBER", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value); }
        }

        private string _CCLIENTBOID;
        /// <summary>
        /// Unlike the other row types, the client BOID and name are visible here. There is no ISIN
        /// or branch field, so the row itself does not record which security or branch it belongs
        /// to.
        /// </summary>
        [Display(Name = "BOID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value); }
        }

        private string _CCLIENTNAME;
        [Display(Name = "CLIENT NAME")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value); }
        }

        private string _CSETTLEMENTID;
        [Display(Name = "SETTLEMENT ID")]
        public string CSETTLEMENTID
        {
            get { return _CSETTLEMENTID; }
            set { SetValue(ref _CSETTLEMENTID, value); }
        }

        private string _CHOLDINGTYPEDESCRIPTION;
        [Display(Name = "HOLDING DESCRIPTION")]
        public string CHOLDINGTYPEDESCRIPTION
        {
            get { return _CHOLDINGTYPEDESCRIPTION; }
            set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value); }
        }

        private double _NHOLDINGQTY;
        [Display(Name = "QUANTITY")]
        public double NHOLDINGQTY
        {
            get { return _NHOLDINGQTY; }
            set { SetValue(ref _NHOLDINGQTY, value); }
        }

        private double _NRATE;
        [Display(Name = "MARKET RATE")]
        public double NRATE
        {
            get { return _NRATE; }
            set { SetValue(ref _NRATE, value); }
        }

        private double _NAMT;
        /// <summary>
        /// MARKET VALUE is stored as set; nothing here checks it against QUANTITY times MARKET
        /// RATE.
        /// </summary>
        [Display(Name = "MARKET VALUE")]
        public double NAMT
        {
            get { return _NAMT; }
            set { SetValue(ref _NAMT, value); }
        }

        private int _NHOLDINGTYPE;
        [Display(Name = "NHOLDINGTYPE", AutoGenerateField = false)]
        public int NHOLDINGTYPE
        {
            get { return _NHOLDINGTYPE; }
            set { SetValue(ref _NHOLDINGTYPE, value); }
        }
        //---------------------------------------------------------
        #endregion DEFAULT STYLE
    }
}
