/*
 * Holds one branch operator's permissions and branch details for a firm, with three text flags
 * that read "N" until they are set; BranchOperatorSC carries just an operator code and name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace BelmeRa.Model.Admin
{
    public class SetBranchProfileSC : ModelBase<SetBranchProfileSC>, INotifyPropertyChanged
    {
        /// <summary>
        /// Operator code and name are stored here as plain values; nothing in this class ties them
        /// to a BranchOperatorSC entry.
        /// </summary>
        string _coperatorcode;
        string _coperatorname;
        string _cshowsignature;
        string _cshowexcel;
        string _cissuedistoho;
        int _NFIRMNUMBER;
        int _ngridfirmnumber;
        string _CBRANCHCODE;
        string _CBRANCHNAME;
        public string coperatorcode
        {
            get { return _coperatorcode; }
            set { SetValue(ref _coperatorcode, value, "coperatorcode"); }
        }
        public string coperatorname
        {
            get { return _coperatorname; }
            set { SetValue(ref _coperatorname, value, "coperatorname"); }
        }
        /// <summary>
        /// A null flag reads as "N", so a new record reads "N" for all three flags; an empty string
        /// is returned as it is, not replaced.
        /// </summary>
        public string cshowsignature
        {
            get { return _cshowsignature == null ? "N" : _cshowsignature; }
            set { SetValue(ref _cshowsignature, value, "cshowsignature"); }
        }
        public string cshowexcel
        {
            get { return _cshowexcel == null ? "N" : _cshowexcel; }
            set { SetValue(ref _cshowexcel, value, "cshowexcel"); }
        }
        public string cissuedistoho
        {
            get { return _cissuedistoho == null ? "N" : _cissuedistoho; }
            set { SetValue(ref _cissuedistoho, value, "cissuedistoho"); }
        }
        /// <summary>
        /// Falls back to DefaultValue.FirmNumber while the stored value is 0, so a fresh record
        /// reports the default firm and 0 cannot be read back.
        /// </summary>
        public int NFIRMNUMBER
        {
            get
            {
                return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER;
            }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        public string cbranchcode
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, "cbranchcode"); }
        }
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); }
        }
        /// <summary>
        /// Unlike NFIRMNUMBER this has no fallback, so an unset value reads 0 and the two firm
        /// numbers can differ.
        /// </summary>
        public int ngridfirmnumber
        {
            get { return _ngridfirmnumber; }
            set { SetValue(ref _ngridfirmnumber, value, "ngridfirmnumber"); }
        }
    }
    public class BranchOperatorSC : ModelBase<BranchOperatorSC>
    {
        string _coperatorcode;
        string _coperatorname;
        public string coperatorcode
        {
            get { return _coperatorcode; }
            set { SetValue(ref _coperatorcode, value, "coperatorcode"); }
        }
        public string coperatorname
        {
            get { return _coperatorname; }
            set { SetValue(ref _coperatorname, value, "coperatorname"); }
        }
    }
}
