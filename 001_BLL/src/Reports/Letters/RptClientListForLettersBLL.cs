/*
 * Holds the current user for client-list letter queries but exposes no operations beyond its
 * constructor.
 */
using System.ServiceModel;

using Model.Reports;
using Model.Authentication;
using DAL.Reports;
using DAL;

namespace BLL.Reports.Letters
{
    public sealed class RptClientListForLettersBLL
    {
        private UserSC CurrUserObj { get; set; }

        public RptClientListForLettersBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

    }
}
