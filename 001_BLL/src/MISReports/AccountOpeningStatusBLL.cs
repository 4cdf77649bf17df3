/*
 * Builds the account-opening status report by tax ID. Five criteria from the parameter object are
 * passed one by one to the data layer, and the DataTable that comes back is mapped to
 * AccountOpeningStatusSC rows. The list is compressed inside a ListContainer. Unlike the billing
 * report, the branch flag, financial year and user name are taken from the caller's parameter and
 * not from the current user.
 */
using BelmeRa.DAL.MISReport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using DAL.DALBase;
using Model;
using Model.Authentication;
using Model.MISReports;
namespace BLL.MISReports
{
   public sealed class AccountOpeningStatusBLL
    {
        public AccountOpeningStatusBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        private UserSC CurrUserObj { get; set; }



        public ServiceResponse GetClientPanStatus(AccountOpeningStatusParam vAccountOpeningStatusParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<AccountOpeningStatusSC> mAccountOpeningStatusSC = null;
            DataTable mDataTable = null;
            AccountOpeningStatusDAL mAccountOpeningStatusDAL = new AccountOpeningStatusDAL(CurrUserObj);
            // The order of the arguments is firm number, holder, branch flag, user name, financial
            // year, and it must match what the data-layer method expects.
            mDataTable = mAccountOpeningStatusDAL.GetClientPanStatus(vAccountOpeningStatusParam.NFIRMNUMBER, vAccountOpeningStatusParam.Holder, vAccountOpeningStatusParam.IsBranchLogin, vAccountOpeningStatusParam.UserName, vAccountOpeningStatusParam.CFINANCIALYEAR);
            // The no-data message is raised before the mapping here, while the holder report
            // raises it only after mapping.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            mAccountOpeningStatusSC = fillList(mDataTable);
            mListContainer.Add(mAccountOpeningStatusSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Returns null for zero rows. The client name is trimmed, and the column ntotalrecords is
        /// read as an integer into NTOTNO.
        /// </summary>
        List<AccountOpeningStatusSC> fillList(DataTable vDataTable)
        {
            List<AccountOpeningStatusSC> mAccountOpeningStatusSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mAccountOpeningStatusSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new AccountOpeningStatusSC
                {
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "cclientname").Trim(), 
                    CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                    NTOTNO = BLLConverter.GetInt32(dr, "ntotalrecords"),

                }).ToList(); 
                return mAccountOpeningStatusSC;
            }
        } 

    }
}
