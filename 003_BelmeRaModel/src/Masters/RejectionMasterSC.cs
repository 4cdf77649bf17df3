/*
 * Holds a rejection code and its description for a firm. Setters go through the inherited SetValue
 * and add no validation.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    public class RejectionMasterSC : ModelBase<RejectionMasterSC>
    {
        private string _CREJECTIONCODE;
        public string CREJECTIONCODE
        {
            get { return _CREJECTIONCODE; }
            set { SetValue<string>(ref _CREJECTIONCODE, value, "CREJECTIONCODE"); }
        }
        private string _CREJECTIONDESC;
        public string CREJECTIONDESC
        {
            get { return _CREJECTIONDESC; }
            set { SetValue<string>(ref _CREJECTIONDESC, value, "CREJECTIONDESC"); }
        }
        private int _NFIRMNUMBER;
        public int NFIRMNUMBER
        {
            // A stored 0 reads back as DefaultValue.FirmNumber, so a record whose firm number was
            // never set reports the default firm rather than 0.
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set { this.SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
    }
}
