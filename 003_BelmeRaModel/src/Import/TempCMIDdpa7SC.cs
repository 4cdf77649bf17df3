/*
 * Holds one clearing member record: exchange and clearing house ids, the member id and name, and
 * its principal, unified settlement, CIS and early pay-in accounts. Each property keeps a private
 * backing field and sends every assignment through SetValue, which is inherited from ImportBaseSC,
 * passing the field by reference, the new value and the property's name as a string literal.
 * Because those names are hand-written literals, renaming a property means editing its string as
 * well to keep the two the same.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempCMIDdpa7SC : ImportBaseSC
    {
        private string _CEXCHID;
        [Display(Name = "EXCHID")]
        public string CEXCHID
        {
            get { return _CEXCHID; }
            set
            {
                SetValue(ref _CEXCHID, value, "CEXCHID");
            }
        }

        /// <summary>
        /// An int cannot be null, so an unset clearing house id reads as 0 and cannot be told apart
        /// from a real id of 0.
        /// </summary>
        private int _NCHSID;
        [Display(Name = "CHSID")]
        public int NCHSID
        {
            get { return _NCHSID; }
            set
            {
                SetValue(ref _NCHSID, value, "NCHSID");
            }
        }

        private string _CCMID;
        [Display(Name = "CMID")]
        public string CCMID
        {
            get { return _CCMID; }
            set
            {
                SetValue(ref _CCMID, value, "CCMID");
            }
        }

        private string _CCMNAME;
        [Display(Name = "CMID Name")]
        public string CCMNAME
        {
            get { return _CCMNAME; }
            set
            {
                SetValue(ref _CCMNAME, value, "CCMNAME");
            }
        }

        /// <summary>
        /// Unlike the other string fields, this name drops the leading C of the pattern. The
        /// SetValue string uses the same spelling, so the two match.
        /// </summary>
        private string _CMPRINCIPLEACCOUNT;
        [Display(Name = "Principle Account")]
        public string CMPRINCIPLEACCOUNT
        {
            get { return _CMPRINCIPLEACCOUNT; }
            set
            {
                SetValue(ref _CMPRINCIPLEACCOUNT, value, "CMPRINCIPLEACCOUNT");
            }
        }

        private string _CUNIFIEDSETTACCOUNT;
        [Display(Name = "Unified Account")]
        public string CUNIFIEDSETTACCOUNT
        {
            get { return _CUNIFIEDSETTACCOUNT; }
            set
            {
                SetValue(ref _CUNIFIEDSETTACCOUNT, value, "CUNIFIEDSETTACCOUNT");
            }
        }

        /// <summary>
        /// The field and the name string both read CCISAACCOUNT, while the label reads "CIS
        /// Account". Search by the property name, not by the label.
        /// </summary>
        private string _CCISAACCOUNT;
        [Display(Name = "CIS Account")]
        public string CCISAACCOUNT
        {
            get { return _CCISAACCOUNT; }
            set
            {
                SetValue(ref _CCISAACCOUNT, value, "CCISAACCOUNT");
            }
        }

        private string _CEARLYPAYINACCOUNT;
        [Display(Name = "Early Pay In Account")]
        public string CEARLYPAYINACCOUNT
        {
            get { return _CEARLYPAYINACCOUNT; }
            set
            {
                SetValue(ref _CEARLYPAYINACCOUNT, value, "CEARLYPAYINACCOUNT");
            }
        }


    }
}
