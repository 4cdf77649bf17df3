/*
 * Pairs a pledge type with its code as two plain strings written through SetValue. Both property
 * names match those on ExternalMarginPledgeDetailsSC, and ExternalMarginPledgeSubTypeSC carries
 * the same CPLEDGECODE name, so values move across by name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class ExternalMarginPledgeTypeSC: ModelBase<ExternalMarginPledgeTypeSC>
    {
        private string _CPLEDGETYPE;
        [Display(Name = "Pledge Type")]
        public string CPLEDGETYPE 
        {
            get
            {
                return _CPLEDGETYPE;
            }
            set
            {
                SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE));
            }
        }

        private string _CPLEDGECODE;
        [Display(Name = "Pledge Code")]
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
