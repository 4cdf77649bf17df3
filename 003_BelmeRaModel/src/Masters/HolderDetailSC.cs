/*
 * Holds one holder reason as a code and description pair. Each value is set through the inherited
 * SetValue under its property name, and neither property carries a Display label.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class HolderDetailSC : ModelBase<HolderDetailSC>
    {
        private string _CREASONCODE;
        public string CREASONCODE {
            get { return _CREASONCODE; }
            set { SetValue<string>(ref _CREASONCODE, value, "CREASONCODE"); }
        }

        private string _CDESCRIPTION;
        public string CDESCRIPTION {
            get { return _CDESCRIPTION; }
            set { SetValue<string>(ref _CDESCRIPTION, value, "CDESCRIPTION"); }
        }

    }
}
