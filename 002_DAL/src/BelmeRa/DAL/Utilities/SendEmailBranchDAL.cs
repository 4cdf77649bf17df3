/*
 * Data-access class whose constructor hands the current user to the shared DAL base; its lookup
 * method returns a null DataTable.
 */
using BelmeRa.Model.Authentication;
using System.Data;

namespace BelmeRa.DAL.Utilities
{
    public sealed class SendEmailBranchDAL : global::DAL.DALBase
    {
        public SendEmailBranchDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }
        public DataTable GetSendEmailBranchData()
        {
            DataTable dtblSendEmailBranch = null;
            return dtblSendEmailBranch;
        }

    }
}
