/*
 * One pledge of the client pledge information report: pledgor, ISIN, pledgee, dates, pledged, unpledged, confiscated and balance quantities and values.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one pledge row. Every setter passes its backing field, the value and its nameof string
    /// to SetValue, and no property is computed from another, so each keeps only what was last
    /// assigned.
    /// </summary>
    public class RptClientPledgeInformationSC : ModelBase<RptClientPledgeInformationSC>
    {
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// DDATEOFPLEDGE and DPLEDGEEXPDATE are non-nullable, so a row with no date set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        /// <summary>
        /// Cldclientcode keeps its mixed casing, and C# names are case sensitive, so source that
        /// refers to CLDCLIENTCODE or cldclientcode will not compile against this class.
        /// </summary>
        private string _Cldclientcode; public string Cldclientcode { get { return _Cldclientcode; } set { SetValue(ref _Cldclientcode, value, nameof(Cldclientcode)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CPLEDGESUBTYPE; public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); } }
        /// <summary>
        /// Quantities and values sit in separate doubles (NQUANTITY with NPLEDGEVALUE,
        /// NUNPLEDGEQUANTITY with NUNPLEDGEVALUE, NCONFISCATEQUANTITY with NCONFISCATEVALUE); none
        /// is worked out from another here.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private double _NUNPLEDGEQUANTITY; public double NUNPLEDGEQUANTITY { get { return _NUNPLEDGEQUANTITY; } set { SetValue(ref _NUNPLEDGEQUANTITY, value, nameof(NUNPLEDGEQUANTITY)); } }
        private double _NUNPLEDGEVALUE; public double NUNPLEDGEVALUE { get { return _NUNPLEDGEVALUE; } set { SetValue(ref _NUNPLEDGEVALUE, value, nameof(NUNPLEDGEVALUE)); } }
        private double _NCONFISCATEQUANTITY; public double NCONFISCATEQUANTITY { get { return _NCONFISCATEQUANTITY; } set { SetValue(ref _NCONFISCATEQUANTITY, value, nameof(NCONFISCATEQUANTITY)); } }
        private double _NCONFISCATEVALUE; public double NCONFISCATEVALUE { get { return _NCONFISCATEVALUE; } set { SetValue(ref _NCONFISCATEVALUE, value, nameof(NCONFISCATEVALUE)); } }
        /// <summary>
        /// NBALQTY and NBALVALUE are stored, not derived: changing NQUANTITY from 100 to 80 leaves
        /// NBALQTY at its earlier value until it is set as well.
        /// </summary>
        private double _NBALQTY; public double NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        private double _NBALVALUE; public double NBALVALUE { get { return _NBALVALUE; } set { SetValue(ref _NBALVALUE, value, nameof(NBALVALUE)); } }
        /// <summary>
        /// QtyInWord is text held apart from every quantity, so it keeps its last set wording when
        /// any numeric field changes.
        /// </summary>
        private string _QtyInWord; public string QtyInWord { get { return _QtyInWord; } set { SetValue(ref _QtyInWord, value, nameof(QtyInWord)); } }
    }
}
