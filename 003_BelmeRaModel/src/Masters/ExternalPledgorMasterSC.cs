/*
 * Holds the details of one external pledgor as eleven string properties: the pledgor's BO ID and
 * name, a three-line address with city, state, country and PIN code, an email address and a DP
 * name. Every setter routes through SetValue from ModelBase, passing the property name as a
 * string. The class adds no checks of its own, so any value, including null, is accepted.
 */
namespace BelmeRa.Model.Masters
{
    public class ExternalPledgorMasterSC : ModelBase<ExternalPledgorMasterSC>
    {
        /// <summary>
        /// Backing fields start as null and stay null until a setter runs.
        /// </summary>
        private string _CPLEDGORBOID;
        private string _CPLEDGORNAME;
        private string _CADDRESSLINE1;
        private string _CADDRESSLINE2;
        private string _CADDRESSLINE3;
        private string _CCITY;
        private string _CSTATE;
        private string _CCOUNTRY;
        private string _CPINCODE;
        private string _CEMAILADDRESS;
        private string _CPLEDGORDPNAME;

        /// <summary>
        /// The string passed to SetValue must match the property name exactly. If the property is
        /// renamed without changing the string, SetValue is left working with a name that no longer
        /// exists.
        /// </summary>
        public string CPLEDGORBOID
        {
            get { return _CPLEDGORBOID; }
            set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); }
        }
        public string CPLEDGORNAME
        {
            get { return _CPLEDGORNAME; }
            set { SetValue(ref _CPLEDGORNAME, value, "CPLEDGORNAME"); }
        }
        public string CADDRESSLINE1
        {
            get { return _CADDRESSLINE1; }
            set { SetValue(ref _CADDRESSLINE1, value, "CADDRESSLINE1"); }
        }
        public string CADDRESSLINE2
        {
            get { return _CADDRESSLINE2; }
            set { SetValue(ref _CADDRESSLINE2, value, "CADDRESSLINE2"); }
        }
        public string CADDRESSLINE3
        {
            get { return _CADDRESSLINE3; }
            set { SetValue(ref _CADDRESSLINE3, value, "CADDRESSLINE3"); }
        }
        public string CCITY
        {
            get { return _CCITY; }
            set { SetValue(ref _CCITY, value, "CCITY"); }
        }
        public string CSTATE
        {
            get { return _CSTATE; }
            set { SetValue(ref _CSTATE, value, "CSTATE"); }
        }
        public string CCOUNTRY
        {
            get { return _CCOUNTRY; }
            set { SetValue(ref _CCOUNTRY, value, "CCOUNTRY"); }
        }
        public string CPINCODE
        {
            get { return _CPINCODE; }
            set { SetValue(ref _CPINCODE, value, "CPINCODE"); }
        }
        public string CEMAILADDRESS
        {
            get { return _CEMAILADDRESS; }
            set { SetValue(ref _CEMAILADDRESS, value, "CEMAILADDRESS"); }
        }
        public string CPLEDGORDPNAME
        {
            get { return _CPLEDGORDPNAME; }
            set { SetValue(ref _CPLEDGORDPNAME, value, "CPLEDGORDPNAME"); }
        }
    }
}
