/*
 * Runs the active and inactive security-holder report. The data layer returns a DataTable for the
 * given criteria, and each row becomes an ActiveInactiveISINHolderReportSC. The list is wrapped in
 * a ListContainer and compressed into a service response. A null or empty table makes the code
 * call DALException.SendMessage with a no-data message.
 */
using DAL;
using DAL.DALBase;
using DAL.MISReport;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model;
using Model.Authentication;
using Model.MISReports;

namespace BLL.MISReports
{
    public sealed class ActiveInactiveISINHolderBLL
    {
        private UserSC CurrUserObj { get; set; }
        public ActiveInactiveISINHolderBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetActiveInactiveISINData(ActiveInactiveISINHolderReportSC vActiveInactiveISINHolderReportSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            List<ActiveInactiveISINHolderReportSC> mActiveInactiveISINHolderReportSC = null; 
            DataTable mDataTable = null;
            mListContainer = new ListContainer();
            ActiveInactiveISINHolderDAL mActiveInactiveISINHolderDAL = new ActiveInactiveISINHolderDAL(CurrUserObj);
            mDataTable = mActiveInactiveISINHolderDAL.GetActiveInactiveISINData(vActiveInactiveISINHolderReportSC);
            // The rows are mapped before the empty check below. An empty table gives a null list,
            // and that null list is still added to the container.
            mActiveInactiveISINHolderReportSC = FillActiveInactiveData(mDataTable);
            mListContainer.Add(mActiveInactiveISINHolderReportSC);
            // The no-data message is raised only after the list is already in the container.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Returns null for zero rows. The amount columns namt and nledgerbalamt are read with
        /// GetDouble into NISINVALUE and NLEDGERBALAMT.
        /// </summary>
        List<ActiveInactiveISINHolderReportSC> FillActiveInactiveData(DataTable mDataTable)
        {
            List<ActiveInactiveISINHolderReportSC> mActiveInactiveISINHolderReportSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            else
            {
                mActiveInactiveISINHolderReportSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ActiveInactiveISINHolderReportSC
                {
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                    NISINVALUE = BLLConverter.GetDouble(dr, "namt"),
                    NLEDGERBALAMT = BLLConverter.GetDouble(dr, "nledgerbalamt"),

                }).ToList();
                return mActiveInactiveISINHolderReportSC;
            }
        }

    }
}
