/*
 * One instruction of the POA instruction list (market report), or the holder of the list of instructions sent and answered (SuccessResponceList).
 */
using System;
using System.Collections.Generic;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// One type holds either one instruction's fields or, through SuccessResponceList, a list of
    /// SuccessResponseSC rows. Nothing here ties the two together, so a holder object can leave the
    /// single-instruction fields at their defaults.
    /// </summary>
    public class ReportPOANormalInstListSC : ModelBase<ReportPOANormalInstListSC>
    {
        /// <summary>
        /// With no initializer the list is null until assigned, so it must be created before items
        /// are added. Only replacing the whole list calls SetValue; adding items to the existing
        /// list does not.
        /// </summary>
        private List<SuccessResponseSC> _SuccessResponceList; public List<SuccessResponseSC> SuccessResponceList { get { return _SuccessResponceList; } set { SetValue(ref _SuccessResponceList, value, nameof(SuccessResponceList)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        /// <summary>
        /// DISSUEDATE and DEXECDATE are non-nullable, so unset values read as DateTime.MinValue;
        /// nothing checks the execution date against the issue date.
        /// </summary>
        private DateTime _DISSUEDATE; public DateTime DISSUEDATE { get { return _DISSUEDATE; } set { SetValue(ref _DISSUEDATE, value, nameof(DISSUEDATE)); } }
        private DateTime _DEXECDATE; public DateTime DEXECDATE { get { return _DEXECDATE; } set { SetValue(ref _DEXECDATE, value, nameof(DEXECDATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        /// <summary>
        /// NQUANTITY and QtyInWord are stored separately and the words are not produced from the
        /// number here, so both must be set for them to agree.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _QtyInWord; public string QtyInWord { get { return _QtyInWord; } set { SetValue(ref _QtyInWord, value, nameof(QtyInWord)); } }
        private string _CINSTREFNO; public string CINSTREFNO { get { return _CINSTREFNO; } set { SetValue(ref _CINSTREFNO, value, nameof(CINSTREFNO)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CMARKETTYPE; public string CMARKETTYPE { get { return _CMARKETTYPE; } set { SetValue(ref _CMARKETTYPE, value, nameof(CMARKETTYPE)); } }
        /// <summary>
        /// NVALUE is a nullable double, so a missing value (null) stays distinct from 0, unlike
        /// nconsiderationamt, which reads 0 when unset.
        /// </summary>
        private double? _NVALUE; public double? NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        private string _CPOAINSTRUCTION; public string CPOAINSTRUCTION { get { return _CPOAINSTRUCTION; } set { SetValue(ref _CPOAINSTRUCTION, value, nameof(CPOAINSTRUCTION)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CEXCHANGECODE; public string CEXCHANGECODE { get { return _CEXCHANGECODE; } set { SetValue(ref _CEXCHANGECODE, value, nameof(CEXCHANGECODE)); } }
        /// <summary>
        /// The lower-case name is used as it stands; SetValue gets it through nameof, so renaming
        /// the property also changes the name string passed.
        /// </summary>
        private double _nconsiderationamt; public double nconsiderationamt { get { return _nconsiderationamt; } set { SetValue(ref _nconsiderationamt, value, nameof(nconsiderationamt)); } }
        /// <summary>
        /// CLBLPOALIST also exists on SuccessResponseSC; the two copies are set independently.
        /// </summary>
        private string _CLBLPOALIST; public string CLBLPOALIST { get { return _CLBLPOALIST; } set { SetValue(ref _CLBLPOALIST, value, nameof(CLBLPOALIST)); } }
    }
}
