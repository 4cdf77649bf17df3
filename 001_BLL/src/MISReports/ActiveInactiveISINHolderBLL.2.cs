/*
 * Produces the active/inactive ISIN holder report. GetActiveInactiveISINData sends the criteria to
 * ActiveInactiveISINHolderDAL under the stored user and turns each returned row into an
 * ActiveInactiveISINHolderReportSC. The list goes into a ListContainer, which is serialized by
 * BLLCompressor for the caller. An empty result is reported through DALException.SendMessage.
 */
using DAL;
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace BLL.MISReports
{
    public sealed class ActiveInactiveISINHolderBLL
    {
        #region Public Variables
        /// <summary>
        /// Set once by the constructor and passed to each ActiveInactiveISINHolderDAL this class
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion Public Variables
        #region Constructor
        public ActiveInactiveISINHolderBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion


        public ServiceResponse GetActiveInactiveISINData(ActiveInactiveISINHolderReportSC vActiveInactiveISINHolderReportSC)
        {
            ServiceResponse lResult = null;
            ListContainer lResult1 = null;
            List<ActiveInactiveISINHolderReportSC> dataSetList = null;
            DataTable mDataTable = null;
            lResult1 = new ListContainer();
            ActiveInactiveISINHolderDAL ldalObject = new ActiveInactiveISINHolderDAL(CurrUserObj);

            mDataTable = ldalObject.GetActiveInactiveISINData(vActiveInactiveISINHolderReportSC);
            // Here the rows are mapped and added to the container before the empty check, so with
            // an empty table the container holds the null that FillActiveInactiveData returns.
            dataSetList = FillActiveInactiveData(mDataTable);
            lResult1.Add(dataSetList);
            // The "No Data Found" message is raised for a null or row-less table after the
            // container has been filled.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");


            lResult = BLLCompressor.Serialize(ref lResult1);

            return lResult;
        }

        /// <summary>
        /// Builds one report object per row in table order and returns null, not an empty list,
        /// when the table has no rows.
        /// </summary>
        private List<ActiveInactiveISINHolderReportSC> FillActiveInactiveData(DataTable mDataTable)
        {
            List<ActiveInactiveISINHolderReportSC> datasetList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            datasetList =
                (from dr in mDataTable.Rows.Cast<DataRow>()
                 select new ActiveInactiveISINHolderReportSC()
                 {
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                     CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                     NISINVALUE = BLLConverter.GetDouble(dr, "namt"),
                     NLEDGERBALAMT = BLLConverter.GetDouble(dr, "nledgerbalamt")
                 }).ToList();
            return datasetList;
        }
    }
}
