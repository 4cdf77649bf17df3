/*
 * Groups report footnotes for a firm: ReportNoteLines wraps one note, and ReportNotesSC holds a
 * list of them beside a merged text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
    public class ReportNoteLines : ModelBase<ReportNoteLines>
    {
        public string _Notes;
        public string Notes
        {
            get { return _Notes; }
            set { SetValue(ref _Notes, value, "Notes"); }
        }
    }
    public class ReportNotesSC : ModelBase<ReportNotesSC>
    {
        int _NFIRMNUMBER;
        List<ReportNoteLines> _Statement;
        string _MergedNotes;
        /// <summary>
        /// Returns DefaultValue.FirmNumber while the stored value is 0, so setting 0 reads back the
        /// default and setting 12 reads back 12.
        /// </summary>
        public int NFIRMNUMBER 
        {
            get 
            {
                return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER;
            }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        public string MergedNotes
        {
            get { return _MergedNotes; }
            set { SetValue(ref _MergedNotes, value, "MergedNotes"); }
        }
        /// <summary>
        /// Only replacing the whole list calls SetValue; adding or removing lines raises nothing,
        /// since List&lt;T&gt; sends no notices.
        /// </summary>
        public List<ReportNoteLines> Statement
        {
            get { return _Statement; }
            set { SetValue(ref _Statement, value, "Statement"); }
        }
        public int StatementNo { get; set; }
        public List<string> Line { get; set; }
        [Display(Name = "ICTEXT1", AutoGenerateField = false)]
        public string ICTEXT1 { get; set; }
    }
}
