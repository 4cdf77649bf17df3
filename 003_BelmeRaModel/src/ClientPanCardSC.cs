/*
 * Defines a client row for PAN lookups: firm number, client id and name, PAN, branch, family and
 * account opening date. Setters pass the property name to the inherited SetValue. The Display
 * labels are lowercase field names, except for the opening date. Only the PAN property carries a
 * SearchGrid attribute, and that attribute hides its column.
 */
using BelmeRa.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class ClientPanCardSC : ModelBase<ClientPanCardSC>
    {
        private int _NFIRMNUMBER;
        private string _CCLIENTNAME;
        private string _CCLIENTBOID;
        private string _CPANNUMBER;
        private string _CBRANCH;
        private string _CFAMILY;
        private DateTime _DACCTOPDATE;

        [Display(Name = "cpannumber")]
        [SearchGrid(Visible = false)]
        public string CPANNUMBER
        {
            get { return _CPANNUMBER; } set { SetValue(ref _CPANNUMBER, value, "CPANNUMBER"); }
        }

        /// <summary>
        /// A stored 0 reads back as DefaultValue.FirmNumber; any other value is returned as stored.
        /// </summary>
        [Display(Name = "firmnumber")]
        public int NFIRMNUMBER { get { return (_NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER); } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        [Display(Name = "clientname")]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }

        [Display(Name = "clientboid")]
        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); } }

        [Display(Name = "branch")]
        public string CBRANCH { get { return _CBRANCH; } set { SetValue(ref _CBRANCH, value, "CBRANCH"); } }

        [Display(Name = "family")]
        public string CFAMILY { get { return _CFAMILY; } set { SetValue(ref _CFAMILY, value, "CFAMILY"); } }

        /// <summary>
        /// Non-nullable, so an unset date reads as default(DateTime).
        /// </summary>
        [Display(Name = "A/c Op Date")]
        public DateTime DACCTOPDATE { get { return _DACCTOPDATE; } set { SetValue(ref _DACCTOPDATE, value, "DACCTOPDATE"); } }
    }

}
