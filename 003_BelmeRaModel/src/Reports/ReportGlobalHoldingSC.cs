/*
 * Holds one holding line for a client: firm, client identity, security code and short name,
 * settlement id, holding type as a code and as text, quantity, rate, amount, power-of-attorney
 * marker and two dates. Each property stores its value in a private field and sets it through
 * SetValue inherited from ModelBase<ReportGlobalHoldingSC>, passing the field by ref and its
 * nameof name. Every value, the amount included, is stored as assigned, and none is derived from
 * another.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class ReportGlobalHoldingSC : ModelBase<ReportGlobalHoldingSC>
    {
        /// <summary>
        /// DMRKDATE has no Display attribute and is a separate value from DHOLDINGDATE. Both
        /// default to DateTime.MinValue until set.
        /// </summary>
        private DateTime _DMRKDATE;
        public DateTime DMRKDATE
        {
            get { return _DMRKDATE; }
            set { SetValue(ref _DMRKDATE, value, nameof(DMRKDATE)); }
        }

        private int _NFIRMNUMBER;
        [Display(Name = "Firm")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); }
        }
        private string _CCLIENTBOID;
        [Display(Name = "Bo Id")]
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
        private string _CISINCODE;
        [Display(Name = "Isin")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); }
        }
        private string _CISINSHORTNAME;
        [Display(Name = "Isin Name")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); }
        }
        private string _CSETTLEMENTID;
        [Display(Name = "Settlment Id")]
        public string CSETTLEMENTID
        {
            get { return _CSETTLEMENTID; }
            set { SetValue(ref _CSETTLEMENTID, value, nameof(CSETTLEMENTID)); }
        }
        private string _CHOLDINGTYPEDESCRIPTION;
        [Display(Name = "Holding Type")]
        public string CHOLDINGTYPEDESCRIPTION
        {
            get { return _CHOLDINGTYPEDESCRIPTION; }
            set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value, nameof(CHOLDINGTYPEDESCRIPTION)); }
        }
        /// <summary>
        /// The quantity, rate and amount are three independent stored values. NAMT is not computed
        /// from the other two: quantity 100 at rate 25.5 leaves NAMT at 0 until the caller sets it
        /// to 2550.
        /// </summary>
        private double _NHOLDINGQTY;
        [Display(Name = "Quantity")]
        public double NHOLDINGQTY
        {
            get { return _NHOLDINGQTY; }
            set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); }
        }
        private double _NRATE;
        [Display(Name = "Rate")]
        public double NRATE
        {
            get { return _NRATE; }
            set { SetValue(ref _NRATE, value, nameof(NRATE)); }
        }
        private double _NAMT;
        [Display(Name = "Amount")]
        public double NAMT
        {
            get { return _NAMT; }
            set { SetValue(ref _NAMT, value, nameof(NAMT)); }
        }
        /// <summary>
        /// The numeric holding type and CHOLDINGTYPEDESCRIPTION share the label "Holding Type" but
        /// have separate fields. Setting the code never fills in the description, and setting the
        /// description never fills in the code.
        /// </summary>
        private int _NHOLDINGTYPE;
        [Display(Name = "Holding Type")]
        public int NHOLDINGTYPE
        {
            get { return _NHOLDINGTYPE; }
            set { SetValue(ref _NHOLDINGTYPE, value, nameof(NHOLDINGTYPE)); }
        }
        private string _CCLIENTPOA;
        [Display(Name = "POA")]
        public string CCLIENTPOA
        {
            get { return _CCLIENTPOA; }
            set { SetValue(ref _CCLIENTPOA, value, nameof(CCLIENTPOA)); }
        }
        private DateTime _DHOLDINGDATE;
        [Display(Name = "Holding Date")]
        public DateTime DHOLDINGDATE
        {
            get { return _DHOLDINGDATE; }
            set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); }
        }
    }
}
