/*
 * Extends the client search row with instruction-book issue data: POA id and name, cheque start,
 * end and total, and the restrict and dormant flags. It inherits every ClientDetailsSC property
 * and attribute, and its own visible columns take orders 4 to 8.
 */
using System;

namespace BelmeRa.Model
{
    /// <summary>
    /// Sets a width of 500 on the class itself, separate from the per-column widths.
    /// </summary>
    [SearchGrid(Width = 500)]
    public class SearchIssueInstructionBookSC : ClientDetailsSC
    {
        private string _CMASTERPOAID;
        private string _CPOANAME;
        private Int64 _NSTARTCHQ;
        private int _NTOTALCHQ;
        private Int64 _NENDCHQ;
        private string _CRESTRICTDISISSUE;
        private string _CDORMANT;

        [SearchGrid(Visible = false, Header = "Master POA ID")]
        public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, "CMASTERPOAID"); } }
        [SearchGrid(Visible = false, Header = "POA Name")]
        public string CPOANAME { get { return _CPOANAME; } set { SetValue(ref _CPOANAME, value, "CPOANAME"); } }
        /// <summary>
        /// Orders 4 and 5 are also used by the inherited family code and status columns, so two
        /// columns share each of those numbers.
        /// </summary>
        [SearchGrid(Header = "Start Chq", Order = 4)]
        public Int64 NSTARTCHQ { get { return _NSTARTCHQ; } set { SetValue(ref _NSTARTCHQ, value, "NSTARTCHQ"); } }
        [SearchGrid(Header = "End Chq", Order = 5)]
        public Int64 NENDCHQ { get { return _NENDCHQ; } set { SetValue(ref _NENDCHQ, value, "NENDCHQ"); } }
        /// <summary>
        /// Stored as given, not derived from start and end: setting start 101 and end 150 leaves
        /// the total at whatever was assigned, or 0 if nothing was.
        /// </summary>
        [SearchGrid(Header = "Total Chq", Order = 6)]
        public int NTOTALCHQ { get { return _NTOTALCHQ; } set { SetValue(ref _NTOTALCHQ, value, "NTOTALCHQ"); } }
        [SearchGrid(Header = "Restrict Dis Issue", Order = 7)]
        public string CRESTRICTDISISSUE { get { return _CRESTRICTDISISSUE; } set { SetValue(ref _CRESTRICTDISISSUE, value, "CRESTRICTDISISSUE"); } }
        [SearchGrid(Header = "Dormant", Order = 8)]
        public string CDORMANT { get { return _CDORMANT; } set { SetValue(ref _CDORMANT, value, "CDORMANT"); } }
    }
}
