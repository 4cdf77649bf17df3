/*
 * One settlement of an imported settlement calendar file: exchange, settlement id and type, dates, import
 * status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// A settlement row on ImportBaseSC. Each setter routes through SetValue with the property name
    /// from nameof, like the other import rows.
    /// </summary>
    public class TempSettlementSC : ImportBaseSC
    {
        private string _CAUCSETID; public string CAUCSETID { get { return _CAUCSETID; } set { SetValue(ref _CAUCSETID, value, nameof(CAUCSETID)); } }
        private string _CSETTLEMENTID; public string CSETTLEMENTID { get { return _CSETTLEMENTID; } set { SetValue(ref _CSETTLEMENTID, value, nameof(CSETTLEMENTID)); } }
        /// <summary>
        /// The five D-prefixed members keep their dates as strings, not DateTime. No parsing
        /// happens here: whatever text is assigned is stored unchanged, and a reader has to parse
        /// it before comparing or ordering dates.
        /// </summary>
        private string _DEARMARKDATE; public string DEARMARKDATE { get { return _DEARMARKDATE; } set { SetValue(ref _DEARMARKDATE, value, nameof(DEARMARKDATE)); } }
        private string _DENDTRADEDATE; public string DENDTRADEDATE { get { return _DENDTRADEDATE; } set { SetValue(ref _DENDTRADEDATE, value, nameof(DENDTRADEDATE)); } }
        private string _DSETTLEMENTDATE; public string DSETTLEMENTDATE { get { return _DSETTLEMENTDATE; } set { SetValue(ref _DSETTLEMENTDATE, value, nameof(DSETTLEMENTDATE)); } }
        private string _DSETTLEMENTSTARTDATE; public string DSETTLEMENTSTARTDATE { get { return _DSETTLEMENTSTARTDATE; } set { SetValue(ref _DSETTLEMENTSTARTDATE, value, nameof(DSETTLEMENTSTARTDATE)); } }
        private string _DSTARTTRADEDATE; public string DSTARTTRADEDATE { get { return _DSTARTTRADEDATE; } set { SetValue(ref _DSTARTTRADEDATE, value, nameof(DSTARTTRADEDATE)); } }
        /// <summary>
        /// An int count, so a row where it was never set reads 0.
        /// </summary>
        private int _NAUCSETIDRECCOUNT; public int NAUCSETIDRECCOUNT { get { return _NAUCSETIDRECCOUNT; } set { SetValue(ref _NAUCSETIDRECCOUNT, value, nameof(NAUCSETIDRECCOUNT)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// The settlement type is an int, while the exchange and settlement ids are strings. An
        /// unassigned type reads as 0.
        /// </summary>
        private int _NSETTLEMENTTYPE; public int NSETTLEMENTTYPE { get { return _NSETTLEMENTTYPE; } set { SetValue(ref _NSETTLEMENTTYPE, value, nameof(NSETTLEMENTTYPE)); } }
    }
}
