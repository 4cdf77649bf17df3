/*
 * Holds proxy connection details: an address, a port, a user id and a password, each raising its
 * notice through SetValue.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
    public class ProxySettingsSC : ModelBase<ProxySettingsSC>
    {
        string _CPROXYIPADDRESS;
        /// <summary>
        /// The port is held as a double, so a caller that needs an integer port must convert it,
        /// for example 8080.0 to 8080.
        /// </summary>
        double _NPROXYPORT;
        string _CPROXYUSERID;
        string _CPROXYPASSWORD;
        public string CPROXYIPADDRESS
        {
            get { return _CPROXYIPADDRESS; }
            set { SetValue(ref _CPROXYIPADDRESS, value, "CPROXYIPADDRESS"); }
        }
        public double NPROXYPORT
        {
            get { return _NPROXYPORT; }
            set { SetValue(ref _NPROXYPORT, value, "NPROXYPORT"); }
        }
        public string CPROXYUSERID
        {
            get { return _CPROXYUSERID; }
            set { SetValue(ref _CPROXYUSERID, value, "CPROXYUSERID"); }
        }
        public string CPROXYPASSWORD
        {
            get { return _CPROXYPASSWORD; }
            set { SetValue(ref _CPROXYPASSWORD, value, "CPROXYPASSWORD"); }
        }
    }
}
