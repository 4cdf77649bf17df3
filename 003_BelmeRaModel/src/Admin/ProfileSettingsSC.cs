using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
    public class ProfileSettingsSC : ModelBase<ProfileSettingsSC>
    {
        string _CDOWNLOADDIRECTORY;
        string _CUSERID;
        /// <summary>
        /// Both sorting values start at 0 and accept any int; no range is checked here.
        /// </summary>
        int _NMASTERSORTING;
        int _NREPORTSORTING;

        [Display(Name = "CUSERID", AutoGenerateField = false)]
        public string CUSERID
        {
            get { return _CUSERID; }
            set { SetValue(ref _CUSERID, value, "CUSERID"); }
        }
        [Display(Name = "NMASTERSORTING", AutoGenerateField = false)]
        public int NMASTERSORTING
        {
            get { return _NMASTERSORTING; }
            set { SetValue(ref _NMASTERSORTING, value, "NMASTERSORTING"); }
        }
        [Display(Name = "NREPORTSORTING", AutoGenerateField = false)]
        public int NREPORTSORTING
        {
            get { return _NREPORTSORTING; }
            set { SetValue(ref _NREPORTSORTING, value, "NREPORTSORTING"); }
        }
        /// <summary>
        /// The folder is kept as text exactly as set; nothing here checks that the path exists or
        /// is well formed.
        /// </summary>
        [Display(Name = "CDOWNLOADDIRECTORY", AutoGenerateField = false)]
        public string CDOWNLOADDIRECTORY
        {
            get { return _CDOWNLOADDIRECTORY; }
            set { SetValue(ref _CDOWNLOADDIRECTORY, value, "CDOWNLOADDIRECTORY"); }
        }
    }
}
