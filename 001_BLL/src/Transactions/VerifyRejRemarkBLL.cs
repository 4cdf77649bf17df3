/*
 * Stores the user passed at construction in a private field, in the same pattern as the other
 * unpledge business classes. It offers SaveVerifyRejRemark, which takes a remark model and returns
 * a string to its caller.
 */
using Model;
using Model.Authentication;
using Model.Exceptions;
using Model.Transactions;

namespace BLL.Transactions
{
    public sealed class VerifyRejRemarkBLL
    {
        #region Properties

        private UserSC mCurrUserObj;
        private UserSC CurrUserObj
        {
            set { mCurrUserObj = value; }
            get { return mCurrUserObj; }
        }        

        #endregion Properties

        public VerifyRejRemarkBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public string SaveVerifyRejRemark(VerifyRejRemarkSC VerifyRejRemarkData)
        {
            string errorMessage = null;
            

            return errorMessage;
        }
       
        
    }
}
