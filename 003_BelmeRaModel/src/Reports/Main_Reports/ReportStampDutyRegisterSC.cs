/*
 * One transaction of the stamp duty register: client, codes, transaction, ISIN, consideration and stamp duty as CDSL and as billed.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Carries the CDSL-side figures and the billed-side figures as separate fields; no member
    /// compares or reconciles them.
    /// </summary>
    public class ReportStampDutyRegisterSC : ModelBase<ReportStampDutyRegisterSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CBRANCHCODE, CFAMILYCODE, CGROUPCODE and CLDCLIENTCODE are independent strings; none of
        /// them is derived from CCLIENTBOID here.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// CTRANTYPEDESCRIPTION, CTRANSACTIONTYPE, CTRANSACTIONCODE and CCDSLTRANTYPE are four
        /// separate text fields; nothing here maps one to another.
        /// </summary>
        private string _CTRANTYPEDESCRIPTION; public string CTRANTYPEDESCRIPTION { get { return _CTRANTYPEDESCRIPTION; } set { SetValue(ref _CTRANTYPEDESCRIPTION, value, nameof(CTRANTYPEDESCRIPTION)); } }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NCDSLTRANSACTIONNO is an int (largest 2,147,483,647), while NCDSLTRADENO is a double, so
        /// comparing the two numbers needs a conversion.
        /// </summary>
        private int _NCDSLTRANSACTIONNO; public int NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        private double _NCDSLTRADENO; public double NCDSLTRADENO { get { return _NCDSLTRADENO; } set { SetValue(ref _NCDSLTRADENO, value, nameof(NCDSLTRADENO)); } }
        /// <summary>
        /// Text; the allowed status codes are not defined here.
        /// </summary>
        private string _CTRANSACTIONSTATUSCODE; public string CTRANSACTIONSTATUSCODE { get { return _CTRANSACTIONSTATUSCODE; } set { SetValue(ref _CTRANSACTIONSTATUSCODE, value, nameof(CTRANSACTIONSTATUSCODE)); } }
        private string _CTRANSACTIONCODE; public string CTRANSACTIONCODE { get { return _CTRANSACTIONCODE; } set { SetValue(ref _CTRANSACTIONCODE, value, nameof(CTRANSACTIONCODE)); } }
        /// <summary>
        /// An int that reads 0 when unset, so a fee code of 0 looks the same as one that was never
        /// filled.
        /// </summary>
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// NBACKCONDAMT and NBACKBILLCONDAMT are stored amounts; neither is computed from the other
        /// in this class.
        /// </summary>
        private double _NBACKCONDAMT; public double NBACKCONDAMT { get { return _NBACKCONDAMT; } set { SetValue(ref _NBACKCONDAMT, value, nameof(NBACKCONDAMT)); } }
        /// <summary>
        /// Held as double like NCDSLTRADENO; whole numbers stay exact only up to 2^53.
        /// </summary>
        private double _NBILLNUMBER; public double NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        private double _NBACKBILLCONDAMT; public double NBACKBILLCONDAMT { get { return _NBACKBILLCONDAMT; } set { SetValue(ref _NBACKBILLCONDAMT, value, nameof(NBACKBILLCONDAMT)); } }
        private double _NBACKBILLSTAMPDUTY; public double NBACKBILLSTAMPDUTY { get { return _NBACKBILLSTAMPDUTY; } set { SetValue(ref _NBACKBILLSTAMPDUTY, value, nameof(NBACKBILLSTAMPDUTY)); } }
        /// <summary>
        /// NBACKBILLSTPERT and NCDSLSTAMPDUTYRATE are stored rates, and no member multiplies a rate
        /// by a consideration. NBACKBILLSTAMPDUTY and NCDSLSTAMDUTY therefore hold whatever the
        /// source supplied, even where that differs from rate times amount.
        /// </summary>
        private double _NBACKBILLSTPERT; public double NBACKBILLSTPERT { get { return _NBACKBILLSTPERT; } set { SetValue(ref _NBACKBILLSTPERT, value, nameof(NBACKBILLSTPERT)); } }
        private double _NCDSLCONDAMT; public double NCDSLCONDAMT { get { return _NCDSLCONDAMT; } set { SetValue(ref _NCDSLCONDAMT, value, nameof(NCDSLCONDAMT)); } }
        private double _NCDSLSTAMDUTY; public double NCDSLSTAMDUTY { get { return _NCDSLSTAMDUTY; } set { SetValue(ref _NCDSLSTAMDUTY, value, nameof(NCDSLSTAMDUTY)); } }
        private double _NCDSLSTAMPDUTYRATE; public double NCDSLSTAMPDUTYRATE { get { return _NCDSLSTAMPDUTYRATE; } set { SetValue(ref _NCDSLSTAMPDUTYRATE, value, nameof(NCDSLSTAMPDUTYRATE)); } }
        /// <summary>
        /// Text rather than bool, so its values are not limited to two; the reader decides what
        /// counts as billed.
        /// </summary>
        private string _CTRANSACTIONBILLED; public string CTRANSACTIONBILLED { get { return _CTRANSACTIONBILLED; } set { SetValue(ref _CTRANSACTIONBILLED, value, nameof(CTRANSACTIONBILLED)); } }
        private string _CNEWFEESDESCRIPTION; public string CNEWFEESDESCRIPTION { get { return _CNEWFEESDESCRIPTION; } set { SetValue(ref _CNEWFEESDESCRIPTION, value, nameof(CNEWFEESDESCRIPTION)); } }
        private string _CCDSLTRANTYPE; public string CCDSLTRANTYPE { get { return _CCDSLTRANTYPE; } set { SetValue(ref _CCDSLTRANTYPE, value, nameof(CCDSLTRANTYPE)); } }
    }
}
