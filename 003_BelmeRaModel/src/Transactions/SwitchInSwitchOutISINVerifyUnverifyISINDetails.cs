/*
 * Describes one line of a switch being verified: the security moved in and the one moved out, each
 * with its code and short name, plus the quantity flag, quantity, amount and AMC code.
 */
namespace BelmeRa.Model.Transactions
{
    public class SwitchInSwitchOutISINVerifyUnverifyISINDetails : ModelBase<SwitchInSwitchOutISINVerifyUnverifyISINDetails>
    {
        #region Fileds
        private string _CISINSHORTNAMEIN;
        private string _CISINSHORTNAMEOUT;
        #endregion

        public string CISINCODEIN { get; set; }
        /// <summary>
        /// Only the two short names are written through SetValue; every other property here is a
        /// plain auto-property.
        /// </summary>
        public string CISINSHORTNAMEIN { get { return _CISINSHORTNAMEIN; } set { SetValue(ref _CISINSHORTNAMEIN, value); } }
        public string CQTYFLAG { get; set; }
        public double NQUANTITY { get; set; }
        public string CISINCODEOUT { get; set; }
        public string CISINSHORTNAMEOUT { get { return _CISINSHORTNAMEOUT; } set { SetValue(ref _CISINSHORTNAMEOUT, value); } }
        public string CAMCCODE { get; set; }
        public double NAMOUNT { get; set; }
    }
}
