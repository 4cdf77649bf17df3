/*
 * Builds the client PAN status report. The current user's branch flag, financial year and login
 * name are copied into the request, and the data layer query runs with those values plus the firm
 * number and holder. The returned table rows are then mapped to status objects and serialized into
 * a compressed ServiceResponse. The constructor must be given the user, because every call reads
 * from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using BelmeRa.DAL.MISReport;
using DAL;
using static DAL.DALBase;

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
            ServiceResponse ssret = null;
            ListContainer list = new ListContainer();
            List<AccountOpeningStatusSC> mAccountOpeningStatusSC = null;
            DataTable mDataTable = null;
            AccountOpeningStatusDAL objDal = new AccountOpeningStatusDAL(CurrUserObj);
            // IsBranchLogin becomes true only when the user's flag is exactly "Y"; any other
            // value, including lowercase or null, gives false. The caller's parameter object is
            // overwritten here, so anything it held in these three fields is replaced.
            vAccountOpeningStatusParam.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y";
            vAccountOpeningStatusParam.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vAccountOpeningStatusParam.UserName = CurrUserObj.LoginName;
            mDataTable = objDal.GetClientPanStatus(vAccountOpeningStatusParam.NFIRMNUMBER,
                                                  vAccountOpeningStatusParam.Holder,
                                                   vAccountOpeningStatusParam.IsBranchLogin,
                                                   vAccountOpeningStatusParam.UserName,
                                                  vAccountOpeningStatusParam.CFINANCIALYEAR);

            // A null table or a table with zero rows is handed to DALException.SendMessage with a
            // fixed message before any mapping is tried.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            mAccountOpeningStatusSC = fillList(mDataTable);
            list.Add(mAccountOpeningStatusSC);
            ssret = BLLCompressor.Serialize(ref list);
            return ssret;
        }
        /// <summary>
        /// Maps each row, in table order, to one status object. The client name is trimmed, and the
        /// ntotalrecords column is read into NTOTNO. An empty table gives null, not an empty list,
        /// so callers must handle null.
        /// </summary>
        private List<AccountOpeningStatusSC> fillList(DataTable vDataTable)
        {
            List<AccountOpeningStatusSC> maccountopensc = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            maccountopensc = vDataTable.Rows.Cast<DataRow>()
                            .Select(dr => new AccountOpeningStatusSC()
                            {
                                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                CCLIENTNAME = BLLConverter.GetString(dr, "cclientname").Trim(),
                                CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                                NTOTNO = BLLConverter.GetInt32(dr,"ntotalrecords"),
                            }).ToList<AccountOpeningStatusSC>();
            return maccountopensc;
        }
    }
}
