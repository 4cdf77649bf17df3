/*
 * Keeps the user object given at construction in a private property for this partial class.
 */
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Import_Aadhaar

        public ImportBLL(UserSC vCurrUserObj)
        {
            // A null argument is stored as given.
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion
    }
}
