/*
 * Holds the current user context for the client-list letters report; the class stores it at
 * construction and has no other members.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using DAL.Reports.Letters;

namespace BLL.Reports.Letters
{
    public sealed class RptClientListForLettersBLL
    {
        private UserSC CurrUserObj { get; set; }


        public RptClientListForLettersBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }        
    }
}
