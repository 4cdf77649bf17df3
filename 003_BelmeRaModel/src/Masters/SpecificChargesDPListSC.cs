/*
 * Holds one participant row of a charges list, an ID and a name. Each value is set through the
 * inherited SetValue under its own property name. Unlike the clearing-member list, neither
 * property carries a Display label.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class SpecificChargesDPListSC : ModelBase<SpecificChargesDPListSC>
    {
        private string _CDPID;

        private string _CDPNAME;

        public string CDPID
        {
            get
            {
                return _CDPID;
            }
            set
            {
                SetValue<string>(ref _CDPID, value, "CDPID");
            }
        }

        public string CDPNAME
        {
            get
            {
                return _CDPNAME;
            }
            set
            {
                SetValue<string>(ref _CDPNAME, value, "CDPNAME");
            }
        }
    }
}
