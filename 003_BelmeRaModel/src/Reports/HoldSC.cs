/*
 * One holding of a client in the transaction and holding statement: ISIN, settlement, holding type, quantity, rate, value and dates.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Models one holding line of the transaction and holding statement as plain properties. Each
    /// property has a private field, and its setter calls the inherited SetValue with the field by
    /// reference, the value and the nameof name. No value is derived from another.
    /// </summary>
    public class HoldSC : ModelBase<HoldSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CSETTLEMENTID; public string CSETTLEMENTID { get { return _CSETTLEMENTID; } set { SetValue(ref _CSETTLEMENTID, value, nameof(CSETTLEMENTID)); } }
        private string _CHOLDINGTYPEDESCRIPTION; public string CHOLDINGTYPEDESCRIPTION { get { return _CHOLDINGTYPEDESCRIPTION; } set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value, nameof(CHOLDINGTYPEDESCRIPTION)); } }
        /// <summary>
        /// Quantity is a non-nullable double that reads 0 when unset, while rate and amount can be
        /// null. So a holding can carry a quantity with no price.
        /// </summary>
        private double _NHOLDINGQTY; public double NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); } }
        private double? _NRATE; public double? NRATE { get { return _NRATE; } set { SetValue(ref _NRATE, value, nameof(NRATE)); } }
        /// <summary>
        /// NAMT is not computed. With NHOLDINGQTY 10 and NRATE 25.5 it stays whatever was set, not
        /// 255, and stays null if never set.
        /// </summary>
        private double? _NAMT; public double? NAMT { get { return _NAMT; } set { SetValue(ref _NAMT, value, nameof(NAMT)); } }
        /// <summary>
        /// DMRKDATE and DHOLDINGDATE are non-nullable and read DateTime.MinValue until set.
        /// </summary>
        private DateTime _DMRKDATE; public DateTime DMRKDATE { get { return _DMRKDATE; } set { SetValue(ref _DMRKDATE, value, nameof(DMRKDATE)); } }
        /// <summary>
        /// The holding type is stored as this number and as text in CHOLDINGTYPEDESCRIPTION, and
        /// each setter writes only its own field.
        /// </summary>
        private int _NHOLDINGTYPE; public int NHOLDINGTYPE { get { return _NHOLDINGTYPE; } set { SetValue(ref _NHOLDINGTYPE, value, nameof(NHOLDINGTYPE)); } }
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
    }
}
