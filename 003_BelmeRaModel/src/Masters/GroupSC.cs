/*
 * Holds one account group as a name and code pair for lookups. Each property has a lower-case
 * Display name and a SearchGrid attribute whose Header text ("Group Name", "Group Code") is the
 * search grid heading. Values are set through the inherited SetValue under each property's name.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class GroupSC : ModelBase<GroupSC>
    {
        private string _CGROUPNAME;

        private string _CGROUPCODE;

        [Display(Name = "cgroupname")]
        [SearchGrid(Header = "Group Name")]
        public string CGROUPNAME
        {
            get
            {
                return _CGROUPNAME;
            }
            set
            {
                SetValue<string>(ref _CGROUPNAME, value, "CGROUPNAME");
            }
        }

        [Display(Name = "cgroupcode")]
        [SearchGrid(Header = "Group Code")]
        public string CGROUPCODE
        {
            get
            {
                return _CGROUPCODE;
            }
            set
            {
                SetValue<string>(ref _CGROUPCODE, value, "CGROUPCODE");
            }
        }
    }
}
