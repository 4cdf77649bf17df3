/*
 * Builds the AUM report for the current user. GetDataForAUMReport passes the search criteria to
 * AMUReportDAL and maps each returned row to an AMUReportSC through FillAUMReport. It wraps the
 * list in a ListContainer and returns it serialized by BLLCompressor. The user given to the
 * constructor is used only to create the data-access object.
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
    public sealed class AMUReportBLL
    {
        #region Public Variables
        /// <summary>
        /// Held for the life of the instance and handed to every AMUReportDAL this class creates,
        /// so the query runs for that user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion Public Variables
        #region Constructor
        public AMUReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion   Constructor
        public ServiceResponse GetDataForAUMReport(AMUReportSC vAUMReportSC)
        {
            ServiceResponse lResult = null;
            DataTable mDataTable = null;
            ListContainer lResult1 = new ListContainer();
            List<AMUReportSC> lTotalFiller = new List<AMUReportSC>();
            AMUReportDAL ldalObject = new AMUReportDAL(CurrUserObj);
            mDataTable = ldalObject.GetDataForAUMReport(vAUMReportSC);
            // A null or row-less table is reported through DALException.SendMessage with "No Data
            // Found" before any row is mapped.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");
            lTotalFiller = FillAUMReport(mDataTable);
            lResult1.Add(lTotalFiller);
            lResult = BLLCompressor.Serialize(ref lResult1);
            return lResult;
        }

        /// <summary>
        /// Maps rows one to one in table order; an empty table yields null rather than an empty
        /// list.
        /// </summary>
        private static List<AMUReportSC> FillAUMReport(DataTable mDataTable)
        {
            List<AMUReportSC> datasetList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            datasetList =
                (from dr in mDataTable.Rows.Cast<DataRow>()
                 select new AMUReportSC()
                 {
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                     CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                     CGROUPNAME = BLLConverter.GetString(dr, "CGROUPNAME"),
                     CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                     CISINNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                     NFREEBALANCE = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                     NCLOSINGRATE = BLLConverter.GetDouble(dr, "NRATE"),
                     DCLOSINGDATE = BLLConverter.GetString(dr, "DMRKDATE"),
                     NCLOSINGVALUE = BLLConverter.GetDouble(dr, "NAMT"),

                 }).ToList();
            return datasetList;
        }
    }
}
