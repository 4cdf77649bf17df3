/*
 * Holds one account subgroup as a name and code pair for lookups. It mirrors the group model: each
 * property has a lower-case Display name and a SearchGrid Header used as the search grid heading.
 * Values are set through the inherited SetValue under each property's name.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class SubGroupSC : ModelBase<SubGroupSC>
    {
        private string _CSUBGROUPNAME;

        private string _CSUBGROUPCODE;

        [Display(Name = "csubgroupname")]
        [SearchGrid(Header = "Sub Group Name")]
        public string CSUBGROUPNAME
        {
            get
            {
                return _CSUBGROUPNAME;
            }
            set
            {
                SetValue<string>(ref _CSUBGROUPNAME, value, "CSUBGROUPNAME");
            }
        }

        [Display(Name = "csubgroupcode")]
        [SearchGrid(Header = "Sub Group ")]
        public string CSUBGROUPCODE
        {
            get
            {
                return _CSUBGROUPCODE;
            }
            set
            {
                SetValue<string>(ref _CSUBGROUPCODE, value, "CSUBGROUPCODE");
            }
        }
    }
}
