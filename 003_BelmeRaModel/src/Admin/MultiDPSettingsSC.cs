using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
    public class MultiDPSettingsSC : ModelBase<MultiDPSettingsSC>
    {
        /// <summary>
        /// Every setter passes its own property name to SetValue as a literal, so renaming a
        /// property without changing that string sends the notice under the old name.
        /// </summary>
        string _INFIRMNUMBER;
        string _DPID;
        string _DPNAME;
        string _MULTIPLEDP;
        string _RESTRICT;
        string _ICIMPORTFILENAME;
        [Display(Name = "INFIRMNUMBER", AutoGenerateField = false)]
        public string INFIRMNUMBER
        {
            get { return _INFIRMNUMBER; }
            set { SetValue(ref _INFIRMNUMBER, value, "INFIRMNUMBER"); }
        }
        [Display(Name = "DPID", AutoGenerateField = false)]
        public string DPID
        {
            get { return _DPID; }
            set { SetValue(ref _DPID, value, "DPID"); }
        }
        [Display(Name = "DPNAME", AutoGenerateField = false)]
        public string DPNAME
        {
            get { return _DPNAME; }
            set { SetValue(ref _DPNAME, value, "DPNAME"); }
        }
        /// <summary>
        /// MULTIPLEDP and RESTRICT are held as free strings, not bools, so this class does not
        /// limit what values they take.
        /// </summary>
        [Display(Name = "MULTIPLEDP", AutoGenerateField = false)]
        public string MULTIPLEDP
        {
            get { return _MULTIPLEDP; }
            set { SetValue(ref _MULTIPLEDP, value, "MULTIPLEDP"); }
        }
        [Display(Name = "RESTRICT", AutoGenerateField = false)]
        public string RESTRICT
        {
            get { return _RESTRICT; }
            set { SetValue(ref _RESTRICT, value, "RESTRICT"); }
        }
        [Display(Name = "ICIMPORTFILENAME", AutoGenerateField = false)]
        public string ICIMPORTFILENAME
        {
            get { return _ICIMPORTFILENAME; }
            set { SetValue(ref _ICIMPORTFILENAME, value, "ICIMPORTFILENAME"); }
        }
    }
}
