/*
 * Holds one region master record: region code and name, three address lines, zone code and name,
 * and the DP ID and firm number it belongs to. Only the region code and name are marked visible in
 * the search grid, with headers and widths of 100 and 150; every other property is hidden. Every
 * setter hands its field, value and property name to the inherited SetValue.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    public class RegionMasterSC : ModelBase<RegionMasterSC>
    {
        private long _NDPID;
        [SearchGrid(Visible = false)]
        public long NDPID
        {
            get { return _NDPID; }
            set { SetValue<long>(ref _NDPID, value, "NDPID"); }
        }
        /// <summary>
        /// A stored 0 counts as unset, so the getter returns DefaultValue.FirmNumber in its place.
        /// For example, a new record reads the default firm, while one set to 5 reads 5. A firm
        /// number of 0 never comes back from the getter.
        /// </summary>
        private int _NFIRMNUMBER;
        [Display(Name = "firmnumber")]
        [SearchGrid(Visible = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER == 0 ? BelmeRa.Model.DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set { SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        /// <summary>
        /// The backing fields _REGIONCODE and _REGIONNAME drop the leading C. The names passed to
        /// SetValue are the property names CREGIONCODE and CREGIONNAME, so a rename must update
        /// those literals, not follow the field names.
        /// </summary>
        private string _REGIONCODE;
        [Display(Name = "Regioncode")]
        [SearchGrid(Visible = true,Header ="Region Code",Width=100)]
        public string CREGIONCODE
        {
            get { return _REGIONCODE; }
            set { SetValue<string>(ref _REGIONCODE, value, "CREGIONCODE"); }
        }
        private string _REGIONNAME;
        [Display(Name = "REGIONNAME")]
        [SearchGrid(Visible = true,Header ="Region Name",Width=150)]
        public string CREGIONNAME
        {
            get { return _REGIONNAME; }
            set { SetValue<string>(ref _REGIONNAME, value, "CREGIONNAME"); }
        }
        private string _CADDRESS1;
        [Display(Name = "address1")]
        [SearchGrid(Visible = false)]
        public string CADDRESS1
        {
            get { return _CADDRESS1; }
            set { SetValue<string>(ref _CADDRESS1, value, "CADDRESS1"); }
        }
        private string _CADDRESS2;
        [Display(Name = "address2")]
        [SearchGrid(Visible = false)]
        public string CADDRESS2
        {
            get { return _CADDRESS2; }
            set { SetValue<string>(ref _CADDRESS2, value, "CADDRESS2"); }
        }
        private string _CADDRESS3;
        [Display(Name = "address3")]
        [SearchGrid(Visible = false)]
        public string CADDRESS3
        {
            get { return _CADDRESS3; }
            set { SetValue<string>(ref _CADDRESS3, value, "CADDRESS3"); }
        }
        private string _CZONECODE;
        [Display(Name = "ZoneCode")]
        [SearchGrid(Visible = false)]
        public string CZONECODE
        {
            get { return _CZONECODE; }
            set { SetValue<string>(ref _CZONECODE, value, "CZONECODE"); }
        }
        private string _CZONENAME;
        [Display(Name = "ZONENAME")]
        [SearchGrid(Visible = false)]
        public string CZONENAME
        {
            get { return _CZONENAME; }
            set { SetValue<string>(ref _CZONENAME, value, "CZONENAME"); }
        }
    }

}
