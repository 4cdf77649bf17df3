/*
 * Holds the company details shown at login: depository id, name, address parts, city, state, PIN,
 * phone, fax, email, website and logo bytes. It also holds separate FirstdAddresLine,
 * SecondAddresLine, ThirdAddLine, PinFax and WebsiteLine strings. Every property stores through
 * ModelBase's SetValue, passing its backing field by reference and its own name as a literal.
 */
namespace BelmeRa.Model.Authentication
{
   /// <summary>
   /// ModelBase takes this class as its own type argument. Each name literal passed to SetValue
   /// matches its property, so renaming a property means changing both.
   /// </summary>
   public class LoginCompanyLogoSC : ModelBase<LoginCompanyLogoSC>
    {
        private long _NDPID;
        public long NDPID
        {
            get { return _NDPID; }
            set { this.SetValue(ref _NDPID, value, "NDPID"); }
        }
        private string _CCOMPANYNAME;
        public string CCOMPANYNAME
        {
            get { return _CCOMPANYNAME; }
            set { this.SetValue(ref _CCOMPANYNAME, value, "CCOMPANYNAME"); }


        }
        /// <summary>
        /// This and the next four line-style values are stored on their own. Nothing here builds
        /// them from CADDRESS1 through CWEBSITE, so setting those parts leaves these lines
        /// unchanged.
        /// </summary>
        private string _FirstdAddresLine;
        public string FirstdAddresLine
        {
            get { return _FirstdAddresLine; }
            set { this.SetValue(ref _FirstdAddresLine, value, "FirstdAddresLine"); }


        }
        private string _SecondAddresLine;
        public string SecondAddresLine
        {
            get { return _SecondAddresLine; }
            set { this.SetValue(ref _SecondAddresLine, value, "SecondAddresLine"); }


        }
        private string _ThirdAddLine;
        public string ThirdAddLine
        {
            get { return _ThirdAddLine; }
            set { this.SetValue(ref _ThirdAddLine, value, "ThirdAddLine"); }


        }
        private string _PinFax;
        public string PinFax
        {
            get { return _PinFax; }
            set { this.SetValue(ref _PinFax, value, "PinFax"); }


        }
        private string _WebsiteLine;
        public string WebsiteLine
        {
            get { return _WebsiteLine; }
            set { this.SetValue(ref _WebsiteLine, value, "WebsiteLine"); }


        }
        /// <summary>
        /// Address parts are kept apart from the line-style values above and are filled
        /// independently of them.
        /// </summary>
        private string _CADDRESS1;
        public string CADDRESS1
        {
            get { return _CADDRESS1; }
            set { this.SetValue(ref _CADDRESS1, value, "CADDRESS1"); }
        }
        private string _CADDRESS2;
        public string CADDRESS2
        {
            get { return _CADDRESS2; }
            set { this.SetValue(ref _CADDRESS2, value, "CADDRESS2"); }
        }
        private string _CADDRESS3;
        public string CADDRESS3
        {
            get { return _CADDRESS3; }
            set { this.SetValue(ref _CADDRESS3, value, "CADDRESS3"); }
        }
        private string _CSTATE;
        public string CSTATE
        {
            get { return _CSTATE; }
            set { this.SetValue(ref _CSTATE, value, "CSTATE"); }
        }
        private string _CCITY;
        public string CCITY
        {
            get { return _CCITY; }
            set { this.SetValue(ref _CCITY, value, "CCITY"); }
        }
        private string _CPIN;
        public string CPIN
        {
            get { return _CPIN; }
            set { this.SetValue(ref _CPIN, value, "CPIN"); }
        }
        /// <summary>
        /// CTELEPHONE, CFAX, CEMAIL and CWEBSITE hold contact details as plain strings, with no
        /// format check here.
        /// </summary>
        private string _CTELEPHONE;
        public string CTELEPHONE
        {
            get { return _CTELEPHONE; }
            set { this.SetValue(ref _CTELEPHONE, value, "CTELEPHONE"); }
        }

        private string _CFAX;
        public string CFAX
        {
            get { return _CFAX; }
            set { this.SetValue(ref _CFAX, value, "CFAX"); }
        }

        private string _CEMAIL;
        public string CEMAIL
        {
            get { return _CEMAIL; }
            set { this.SetValue(ref _CEMAIL, value, "CEMAIL"); }
        }

        private string _CWEBSITE;
        public string CWEBSITE
        {
            get { return _CWEBSITE; }
            set { this.SetValue(ref _CWEBSITE, value, "CWEBSITE"); }
        }


        /// <summary>
        /// This field is public like its property, so code may assign the array here directly and
        /// bypass the SetValue call that the PCOMPANYLOGO setter makes.
        /// </summary>
        public byte[] _PCOMPANYLOGO;
        /// <summary>
        /// The logo is held as raw bytes and stays null until a caller assigns an array.
        /// </summary>
        public byte[] PCOMPANYLOGO
        {
            get { return _PCOMPANYLOGO; }
            set { this.SetValue(ref _PCOMPANYLOGO, value, "PCOMPANYLOGO"); }
        }


    }
}
