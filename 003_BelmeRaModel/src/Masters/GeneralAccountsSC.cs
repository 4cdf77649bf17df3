/*
 * Holds one general ledger account for a DP ID and firm. It carries the account code and name,
 * group and subgroup codes, the CLDACCOUNTCODE, GST, phone and PAN numbers. Two getters do not
 * return their field as stored. A zero firm number reads as DefaultValue.FirmNumber. A blank GST
 * number reads as a single space. All setters store the raw value through the inherited SetValue
 * under the property's name.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class GeneralAccountsSC : ModelBase<GeneralAccountsSC>
    {
        private long _NDPID;

        private int _NFIRMNUMBER;

        private string _CACCOUNTCODE;

        private string _CACCOUNTNAME;

        private string _CGROUPCODE;

        private string _CGSTNUMBER;

        private string _CPHONENUMBER;

        private string _CPANNUMBER;

        /// <summary>
        /// Subgroup code of the account, read alongside the group code in CGROUPCODE.
        /// </summary>
        private string _CSUBGROUPCODE;

        private string _CLDACCOUNTCODE;

        [Display(Name = "CSUBGROUPCODE")]
        public string CSUBGROUPCODE
        {
            get
            {
                return _CSUBGROUPCODE;
            }
            set
            {
                SetValue<string>(ref _CSUBGROUPCODE, value, "CSUBGROUPCODE");
            }
        }

        [Display(Name = "CLDACCOUNTCODE")]
        public string CLDACCOUNTCODE
        {
            get
            {
                return _CLDACCOUNTCODE;
            }
            set
            {
                SetValue<string>(ref _CLDACCOUNTCODE, value, "CLDACCOUNTCODE");
            }
        }

        [Display(Name = "dpid")]
        public long NDPID
        {
            get
            {
                return _NDPID;
            }
            set
            {
                SetValue<long>(ref _NDPID, value, "NDPID");
            }
        }

        [Display(Name = "firmnumber")]
        public int NFIRMNUMBER
        {
            get
            {
                // A stored 0 reads back as DefaultValue.FirmNumber. Because 0 is also the int
                // default, a new account with no firm set reads as that default, while a stored 7
                // reads as 7. The field itself stays 0, so the fallback is reapplied on every
                // read.
                return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER;
            }
            set
            {
                SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }

        [Display(Name = "caccountcode")]
        public string CACCOUNTCODE
        {
            get
            {
                return _CACCOUNTCODE;
            }
            set
            {
                SetValue<string>(ref _CACCOUNTCODE, value, "CACCOUNTCODE");
            }
        }

        [Display(Name = "caccountname")]
        public string CACCOUNTNAME
        {
            get
            {
                return _CACCOUNTNAME;
            }
            set
            {
                SetValue<string>(ref _CACCOUNTNAME, value, "CACCOUNTNAME");
            }
        }

        [Display(Name = "cgroupcode")]
        public string CGROUPCODE
        {
            get
            {
                return _CGROUPCODE;
            }
            set
            {
                SetValue<string>(ref _CGROUPCODE, value, "CGROUPCODE");
            }
        }

        /// <summary>
        /// CGSTNUMBER and CPHONENUMBER are the two properties without a Display label.
        /// </summary>
        public string CGSTNUMBER
        {
            get
            {
                // Null, empty and whitespace-only values all read as a single space, never null.
                // Setting null or "   " both read back as " ". Any emptiness check on the getter
                // must therefore allow for that space.
                return string.IsNullOrWhiteSpace(_CGSTNUMBER) ? " " : _CGSTNUMBER;
            }
            set
            {
                SetValue<string>(ref _CGSTNUMBER, value, "CGSTNUMBER");
            }
        }

        public string CPHONENUMBER
        {
            get
            {
                return _CPHONENUMBER;
            }
            set
            {
                SetValue<string>(ref _CPHONENUMBER, value, "CPHONENUMBER");
            }
        }

        [Display(Name = "pannumber")]
        public string CPANNUMBER
        {
            get
            {
                return _CPANNUMBER;
            }
            set
            {
                SetValue<string>(ref _CPANNUMBER, value, "CPANNUMBER");
            }
        }
    }
}
