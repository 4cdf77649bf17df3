/*
 * Holds one clearing-member row, an ID and a name, for a charges list. Each setter hands its
 * field, the new value and the property's own name to the inherited SetValue, and the Display
 * names give the grid labels "CM ID" and "CM Name".
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class SpecificChargesCMListSC : ModelBase<SpecificChargesCMListSC>
    {
        private string _CCMID;

        private string _CCMNAME;
        [Display(Name = "CM ID")]
        public string CCMID
        {
            get
            {
                return _CCMID;
            }
            set
            {
                SetValue<string>(ref _CCMID, value, "CCMID");
            }
        }
        [Display(Name = "CM Name")]
        public string CCMNAME
        {
            get
            {
                return _CCMNAME;
            }
            set
            {
                SetValue<string>(ref _CCMNAME, value, "CCMNAME");
            }
        }
    }
}
