/*
 * Defines a lock-in reason search row holding firm number, lock-in code and reason, labelled
 * through Display and carrying no grid attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class LockInSC : ModelBase<LockInSC>
    {
        private int _NFIRMNUMBER;
        private string _CLockInCode;
        private string _CLockInReason;

        /// <summary>
        /// A stored 0 reads back as DefaultValue.FirmNumber.
        /// </summary>
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        [Display(Name = "clockincode")]
        public string CLockInCode { get { return _CLockInCode; } set { SetValue(ref _CLockInCode, value, "CLockInCode"); } }

        [Display(Name = "clockinreason")]
        public string CLockInReason { get { return _CLockInReason; } set { SetValue(ref _CLockInReason, value, "CLockInReason"); } }
    }
}
