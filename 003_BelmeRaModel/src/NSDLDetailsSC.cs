/*
 * Defines a depository participant search row with firm number, DP ID and DP name; the ID and the
 * name are the visible columns.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class NSDLDetailsSC : ModelBase<NSDLDetailsSC>
    {
        private int _NFIRMNUMBER;
        private string _CDPNAME;
        private string _CDPID;


        /// <summary>
        /// Hidden, and has no default fallback: a stored 0 is returned as 0.
        /// </summary>
        [SearchGrid(Header = "Firm Number", Visible = false)]
        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        [SearchGrid(Header = "DP ID", Width = 100)]
        [Display(Name = "cdpid")]
        public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, "CDPID"); } }

        [SearchGrid(Header ="DP Name", Width = 250)]
        [Display(Name = "cdpname")]
        public string CDPNAME { get { return _CDPNAME; } set { SetValue(ref _CDPNAME, value, "CDPNAME"); } }
    }
}
