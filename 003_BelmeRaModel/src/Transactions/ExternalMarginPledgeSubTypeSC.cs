/*
 * Holds one pledge sub-type with its sub-code and a CPLEDGECODE, as three plain strings written
 * through SetValue. CPLEDGESUBTYPE and CPLEDGESUBCODE match the names on
 * ExternalMarginPledgeDetailsSC, so a chosen entry can be copied there property by property.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class ExternalMarginPledgeSubTypeSC: ModelBase<ExternalMarginPledgeSubTypeSC>
    {
        private string _CPLEDGESUBTYPE;
        [Display(Name = "CPLEDGESUBTYPE")]
        public string CPLEDGESUBTYPE 
        {
            get
            {
                return _CPLEDGESUBTYPE;
            }
            set
            {
                SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE));
            }
        }

        private string _CPLEDGESUBCODE;
        [Display(Name = "CPLEDGESUBCODE")]
        public string CPLEDGESUBCODE 
        {
            get
            {
                return _CPLEDGESUBCODE;
            }
            set
            {
                SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE));
            }
        }

        /// <summary>
        /// Same property name as on ExternalMarginPledgeTypeSC, which lets a list of sub-types be
        /// filtered by the code of a chosen type.
        /// </summary>
        private string _CPLEDGECODE;
        [Display(Name = "CPLEDGECODE")]
        public string CPLEDGECODE 
        {
            get
            {
                return _CPLEDGECODE;
            }
            set
            {
                SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE));
            }
        }
    }
}
