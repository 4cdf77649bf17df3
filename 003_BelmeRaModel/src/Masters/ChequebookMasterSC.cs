/*
 * Holds cheque book search criteria: firm number, account code and name, book number, first and
 * last cheque numbers, and DP ID. Every SearchGrid attribute here sets Visible to false, so each
 * property is marked hidden from the search grid, while the Display attribute still gives it a
 * name. Numeric fields read as zero until set, and every setter writes through SetValue from
 * ModelBase by reference.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class ChequebookMasterSC : ModelBase<ChequebookMasterSC>
    {
        private int _NFIRMNUMBER;

        [SearchGrid(Visible = false)]
        [Display(Name = "NFIRMNUMBER")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value); }
        }

        private string _CACCOUNTCODE;

        [SearchGrid(Visible = false)]
        [Display(Name = "CACCOUNTCODE")]
        public string CACCOUNTCODE
        {
            get { return _CACCOUNTCODE; }
            set { SetValue(ref _CACCOUNTCODE, value); }
        }

        /// <summary>
        /// Book and cheque numbers are long rather than int, so they can hold values above
        /// 2,147,483,647.
        /// </summary>
        private long _NBOOKNUMBER;

        [SearchGrid(Visible = false)]
        [Display(Name = "NBOOKNUMBER")]
        public long NBOOKNUMBER
        {
            get { return _NBOOKNUMBER; }
            set { SetValue(ref _NBOOKNUMBER, value); }
        }

        /// <summary>
        /// The start and end cheque numbers are set independently, so their order is whatever the
        /// caller supplies.
        /// </summary>
        private long _NSTARTCHEQUE;

        [SearchGrid(Visible = false)]
        [Display(Name = "NSTARTCHEQUE")]
        public long NSTARTCHEQUE
        {
            get { return _NSTARTCHEQUE; }
            set { SetValue(ref _NSTARTCHEQUE, value); }
        }

        private long _NENDCHEQUE;

        [SearchGrid(Visible = false)]
        [Display(Name = "NENDCHEQUE")]
        public long NENDCHEQUE
        {
            get { return _NENDCHEQUE; }
            set { SetValue(ref _NENDCHEQUE, value); }
        }

        private long _NDPID;

        /// <summary>
        /// This is the only display name that is a spaced label rather than a copy of the field
        /// name.
        /// </summary>
        [SearchGrid(Visible = false)]
        [Display(Name = "DP ID")]
        public long NDPID
        {
            get { return _NDPID; }
            set { SetValue(ref _NDPID, value); }
        }

        private string _CACCOUNTNAME;

        [SearchGrid(Visible = false)]
        [Display(Name = "CACCOUNTNAME")]
        public string CACCOUNTNAME
        {
            get { return _CACCOUNTNAME; }
            set { SetValue(ref _CACCOUNTNAME, value); }
        }


    }
}
