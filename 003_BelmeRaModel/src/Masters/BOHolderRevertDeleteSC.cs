/*
 * Has the same properties as BOHolderDelModifySC: a holder row with a selection flag, and only the
 * firm number going through SetValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class BOHolderRevertDeleteSC : ModelBase<BOHolderRevertDeleteSC>
    {
        /// <summary>
        /// A firm number of 0 reads back as DefaultValue.FirmNumber, and AutoGenerateField = false
        /// keeps the field out of automatically generated UI.
        /// </summary>
        int _NFIRMNUMBER;
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return (_NFIRMNUMBER != 0) ? _NFIRMNUMBER : DefaultValue.FirmNumber; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        public bool cselectedtoRevert { get; set; }
        public string CHOLDER { get; set; }
        public string CCLIENTBOID { get; set; }
        public int NDELETIONFLAG { get; set; }
        public int NREASONCODE { get; set; }
        public DateTime DDATEOFDEATH { get; set; }
        public DateTime DENTRYDATE { get; set; }
        public string COLDFHNAME { get; set; }
        public string CNEWFHNAME { get; set; }
    }
}
