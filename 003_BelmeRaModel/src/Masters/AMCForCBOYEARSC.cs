/*
 * Holds a single year value, NYEAR, as a bindable row. The parameterless constructor leaves it at
 * zero until a year is set.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public  class AMCForCBOYEARSC   : ModelBase<AMCForCBOYEARSC>     
    {
        private int _NYEAR;

        [Display(Name = "YEAR")]
        public int NYEAR
        {
            get { return _NYEAR; }

            set
            {
                SetValue(ref _NYEAR, value, "NYEAR");
            }
        }
        public AMCForCBOYEARSC() {}
    }

   
}
