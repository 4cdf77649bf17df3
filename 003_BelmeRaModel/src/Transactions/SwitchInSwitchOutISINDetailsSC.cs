/*
 * Holds one editable switch row, a security switched in and one switched out with its quantity,
 * amount and AMC code, and validates it property by property. NHOLDINGQTY caps the quantity, and
 * Metadata decides whether any error found is reported at all.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class SwitchInSwitchOutISINDetailsSC : ModelBase<SwitchInSwitchOutISINDetailsSC>
    {
        #region Fileds
        private string _CISINCODEIN;
        private string _CISINSHORTNAMEIN;
        private string _CQTYFLAG;
        private double _NAMOUNT;
        private string _CISINCODEOUT;
        private string _CISINSHORTNAMEOUT;
        private double _NQUANTITY;
        private string _CAMCCODE;
        private double _NHOLDINGQTY;
        #endregion

        public string CISINCODEIN { get { return _CISINCODEIN; } set { SetValue(ref _CISINCODEIN, value); } }
        public string CISINSHORTNAMEIN { get { return _CISINSHORTNAMEIN; } set { SetValue(ref _CISINSHORTNAMEIN, value); } }
        public string CQTYFLAG { get { return _CQTYFLAG; } set { SetValue(ref _CQTYFLAG, value); } }
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value); } }
        public double NAMOUNT { get { return _NAMOUNT; } set { SetValue(ref _NAMOUNT, value); } }
        public string CISINCODEOUT { get { return _CISINCODEOUT; } set { SetValue(ref _CISINCODEOUT, value); } }
        public string CISINSHORTNAMEOUT { get { return _CISINSHORTNAMEOUT; } set { SetValue(ref _CISINSHORTNAMEOUT, value); } }
        public string CAMCCODE { get { return _CAMCCODE; } set { SetValue(ref _CAMCCODE, value); } }
        public double NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value); } }
        /// <summary>
        /// IsOldRow is a plain auto-property with no backing field and takes no part in validation.
        /// </summary>
        public bool IsOldRow { get; set; }

        public override void GetPropertyError(string vPropertyName, ErrorInfo vErrorInfo)
        {
            // Base checks run first; the switch below then adds checks for the named property, and
            // properties it does not list get only the base result.
            base.GetPropertyError(vPropertyName, vErrorInfo);
            switch (vPropertyName)
            {
                case "NQUANTITY":
                    ValidateEmptyNumber(NQUANTITY);
                    ValidateNegativeNumber(NQUANTITY);
                    // Compares against NHOLDINGQTY as loaded: with a holding of 100, a quantity of
                    // 150 is a critical error and 100 passes; if the holding was never set it is
                    // 0, so any positive quantity is flagged.
                    if (NQUANTITY > NHOLDINGQTY)
                    {
                        vErrorInfo.ErrorText = "Quantity can not be greater than holding quantity";
                        vErrorInfo.ErrorType = ErrorType.Critical;
                    }
                    break;
                case "CISINCODEOUT":
                    ValidateStringEmpty(CISINCODEOUT);
                    break;
                case "CAMCCODE":
                    ValidateStringEmpty(CAMCCODE);
                    break;
            }
            // Unless Metadata converts to true, every error set above, including the
            // holding-quantity error, is cleared to no error.
            if (!Convert.ToBoolean(Metadata))
            {
                vErrorInfo.ErrorText = null;
                vErrorInfo.ErrorType = ErrorType.None;
            }
        }
    }
}
