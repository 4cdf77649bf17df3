/*
 * Describes one menu entry for an operator in a firm: whether it is authorised, a key gesture,
 * names and plain ID, ParentID and Node values.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
    public class SetMenuOptionsSC : ModelBase<SetMenuOptionsSC>
    {
        int _NFIRMNUMBER;
        string _COPERATORNAME;
        bool _IsAuthorized;
        string _KeyGesture;

        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get
            {
                return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER;
            }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        [Display(Name = "COPERATORNAME", AutoGenerateField = false)]
        public string COPERATORNAME
        {
            get { return _COPERATORNAME; }
            set { SetValue(ref _COPERATORNAME, value, "COPERATORNAME"); }
        }

        public bool IsAuthorized
        {
            get { return _IsAuthorized; }
            set { SetValue(ref _IsAuthorized, value, "IsAuthorized"); }
        }
        public string KeyGesture
        {
            get { return _KeyGesture; }
            // Assigns the field directly without SetValue, so setting a gesture raises no change
            // notice and a bound view keeps the old text.
            set { _KeyGesture =  value; }
        }
        /// <summary>
        /// These auto-properties also raise no notice, and nothing here checks that ParentID
        /// matches another entry's ID.
        /// </summary>
        public string MenuName { get; set; }
        public string MenuCaption { get; set; }
        public int Node { get; set; }
        public string ID { get; set; }
        public string ParentID { get; set; }
    }
}
