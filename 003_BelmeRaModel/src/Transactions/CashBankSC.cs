/*
 * Holds the bank code, bank name, firm number and group code used to pick a cash or bank account,
 * with each value set through ModelBase's SetValue.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
   public class CashBankSC:ModelBase<CashBankSC>
    {
        private string _CBANKCODE;
        private string _CBANKNAME;
        private int _NFIRMNUMBER;
        private string _CGROUPCODE;

        [Display(Name = "cbankcode")]
        public string CBANKCODE
        {
            get { return _CBANKCODE; }
            set
            {
                SetValue(ref _CBANKCODE, value, nameof(CBANKCODE));
            }
        }
        /// <summary>
        /// This getter has no fallback, unlike the firm number on the other models here: an
        /// unassigned firm number reads as 0, not as DefaultValue.FirmNumber.
        /// </summary>
        [Display(Name = "nfirmumber")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER));
            }
        }
        public string CBANKNAME
        {
            get { return _CBANKNAME; }
            set { SetValue(ref _CBANKNAME, value, nameof(CBANKNAME)); }
        }

        public string CGROUPCODE
        {
            get { return _CGROUPCODE; }
            set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); }
        }
    }
}
