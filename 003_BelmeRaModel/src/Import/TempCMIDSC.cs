/*
 * Holds one clearing member record with the same eight properties, types, labels and SetValue
 * pattern as TempCMIDdpa7SC. A change to the columns of one is therefore likely needed in the
 * other. Each setter passes its backing field by reference to the inherited SetValue, with the
 * property name written as a string literal that has to be kept equal to the property name by
 * hand.
 */
using System.ComponentModel.DataAnnotations;

using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempCMIDSC : ImportBaseSC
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
        /// The clearing house id is a non-nullable int. A record that never sets it still reports 0
        /// through the getter.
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
        /// The name CMPRINCIPLEACCOUNT breaks the leading-C pattern, and its name string copies
        /// that spelling exactly. Both must change together.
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

        /// <summary>
        /// This is the last column, and the class adds nothing beyond the base type after it.
        /// </summary>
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
