using BelmeRa.Model; 
using BelmeRa.Model.Transactions;
using System.Data.Common;


namespace BLL.Transactions
{
    /// <summary>
    /// Holds the current user; SaveVerifyRejRemark saves nothing and returns no error message.
    /// </summary>
    public sealed class VerifyRejRemarkBLL
    {
        #region Common part

        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public VerifyRejRemarkBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        public string SaveVerifyRejRemark(VerifyRejRemarkSC VerifyRejRemarkData)
        {
            string errorMessage = null;


            return errorMessage;
        }
    }
}
