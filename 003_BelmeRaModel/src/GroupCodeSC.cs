/*
 * Defines a three-column group search row: firm number, group code and group name, all visible,
 * each with a lowercase Display label.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class GroupCodeSC : ModelBase<GroupCodeSC>
    {
        private int _NFIRMNUMBER;
        private string _CGROUPCODE;
        private string _CGROUPNAME;
     
        /// <summary>
        /// Has no default fallback here: a firm number of 0 stays 0 and is shown in its column.
        /// </summary>
        [SearchGrid(Header = "Firm Number", Width = 100)]
        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER { get { return (_NFIRMNUMBER); } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        [SearchGrid(Header = "Group Code", Width = 100)]
        [Display(Name = "cgroupcode")]
        public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, "CGROUPCODE"); } }

        [SearchGrid(Header = "Group Name", Width = 250)]
        [Display(Name = "cgroupname")]
        public string CGROUPNAME { get { return _CGROUPNAME; } set { SetValue(ref _CGROUPNAME, value, "CGROUPNAME"); } }
    }
}
