/*
 * Holds one selectable month row: an identifier, a display text and a bool option flag, each set
 * through the shared SetValue helper.
 */
using BelmeRa.Model.Admin;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
    public class MonthSC : ModelBase<MonthSC>
    {
        string _MonID;
        string _Month;
        bool _status;

        [Display(AutoGenerateField = false)]
        public string MonID
        {
            get { return _MonID; }
            set { SetValue(ref _MonID, value, "MonID"); }
        }

        [Display(Name = "MONTH", AutoGenerateField = true)]
        public string Month
        {
            get { return _Month; }
            set { SetValue(ref _Month, value, "Month"); }
        }
        [Display(Name = "OPT", AutoGenerateField = true)]
        public bool status
        {
            get { return _status; }
            set { SetValue(ref _status, value, "status"); }
        }
    }
}
