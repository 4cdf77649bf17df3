/*
 * Holds a series filter made of a code, a description and two numeric identifiers. Each setter
 * passes its value and its property name to the inherited SetValue.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class SeriesSC : ModelBase<SeriesSC>
    {

        string _CBCODE;

        /// <summary>
        /// No Order is given here, and each label is just the lower-cased property name.
        /// </summary>
        [Display(Name = "cbcode")]
        public string CBCODE
        {
            get
            {
                return _CBCODE;
            }
            set
            {
                SetValue(ref _CBCODE, value, "CBCODE");
            }
        }

        string _CBDESC;

        [Display(Name = "cbdesc")]
        public string CBDESC
        {
            get
            {
                return _CBDESC;
            }
            set
            {
                SetValue(ref _CBDESC, value, "CBDESC");
            }
        }

        /// <summary>
        /// NDPID is a long while NFIRMNUMBER is an int; both read 0 until assigned.
        /// </summary>
        long _NDPID;

        [Display(Name = "ndpid")]
        public long NDPID
        {
            get
            {
                return _NDPID;
            }
            set
            {
                SetValue(ref _NDPID, value, "NDPID");
            }
        }

        int _NFIRMNUMBER;

        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER
        {
            get
            {
                return _NFIRMNUMBER;
            }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }
    }
}
