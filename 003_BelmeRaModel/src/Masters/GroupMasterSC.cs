/*
 * Holds one account group's full master record for a firm and DP ID. Besides the group code and
 * name it carries three address lines, city, state, country, zip, one phone number, fax and email.
 * Every property except code and name has Display(AutoGenerateField = false). That tells
 * DataAnnotations-aware grids that auto-generate their columns to leave those fields out, so a
 * generated grid shows only the code and name. Each setter hands its field, value and property
 * name to the inherited SetValue.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class GroupMasterSC : ModelBase<GroupMasterSC>
    {
        private string _CGROUPCODE;

        private string _CGROUPNAME;

        /// <summary>
        /// The address is split over three lines plus separate city, state, country and zip fields,
        /// each stored as given with no formatting applied here.
        /// </summary>
        private string _CGROUPADDRESS1;

        private string _CGROUPADDRESS2;

        private string _CGROUPADDRESS3;

        private string _CGROUPCITY;

        private string _CGROUPSTATE;

        private string _CGROUPCOUNTRY;

        private string _CGROUPZIP;

        /// <summary>
        /// Only one phone field exists here, alongside fax and email.
        /// </summary>
        private string _CGROUPPHONE1;

        private string _CGROUPFAX;

        private string _CGROUPEMAIL;

        /// <summary>
        /// Unlike the ledger account model, a 0 firm number is returned as 0 here, with no fallback
        /// to a default.
        /// </summary>
        private int _NFIRMNUMBER;

        /// <summary>
        /// DP ID is a long while the firm number is an int.
        /// </summary>
        private long _NDPID;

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

        public string CGROUPNAME
        {
            get
            {
                return _CGROUPNAME;
            }
            set
            {
                SetValue<string>(ref _CGROUPNAME, value, "CGROUPNAME");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPADDRESS1
        {
            get
            {
                return _CGROUPADDRESS1;
            }
            set
            {
                SetValue<string>(ref _CGROUPADDRESS1, value, "CGROUPADDRESS1");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPADDRESS2
        {
            get
            {
                return _CGROUPADDRESS2;
            }
            set
            {
                SetValue<string>(ref _CGROUPADDRESS2, value, "CGROUPADDRESS2");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPADDRESS3
        {
            get
            {
                return _CGROUPADDRESS3;
            }
            set
            {
                SetValue<string>(ref _CGROUPADDRESS3, value, "CGROUPADDRESS3");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPCITY
        {
            get
            {
                return _CGROUPCITY;
            }
            set
            {
                SetValue<string>(ref _CGROUPCITY, value, "CGROUPCITY");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPSTATE
        {
            get
            {
                return _CGROUPSTATE;
            }
            set
            {
                SetValue<string>(ref _CGROUPSTATE, value, "CGROUPSTATE");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPCOUNTRY
        {
            get
            {
                return _CGROUPCOUNTRY;
            }
            set
            {
                SetValue<string>(ref _CGROUPCOUNTRY, value, "CGROUPCOUNTRY");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPZIP
        {
            get
            {
                return _CGROUPZIP;
            }
            set
            {
                SetValue<string>(ref _CGROUPZIP, value, "CGROUPZIP");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPPHONE1
        {
            get
            {
                return _CGROUPPHONE1;
            }
            set
            {
                SetValue<string>(ref _CGROUPPHONE1, value, "CGROUPPHONE1");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPFAX
        {
            get
            {
                return _CGROUPFAX;
            }
            set
            {
                SetValue<string>(ref _CGROUPFAX, value, "CGROUPFAX");
            }
        }

        [Display(AutoGenerateField = false)]
        public string CGROUPEMAIL
        {
            get
            {
                return _CGROUPEMAIL;
            }
            set
            {
                SetValue<string>(ref _CGROUPEMAIL, value, "CGROUPEMAIL");
            }
        }

        [Display(AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get
            {
                return _NFIRMNUMBER;
            }
            set
            {
                SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }

        [Display(AutoGenerateField = false)]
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
    }
}
