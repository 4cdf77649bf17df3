/*
 * Builds the ISIN-wise pledge report. One DAL query returns a DataTable of pledge records, which a
 * private mapper turns into IsinPledgeReportSC items with pledgor and pledgee BO ids, pledge
 * dates, sequence number and value. The list is added to a ListContainer and serialized through
 * BLLCompressor into the ServiceResponse, with the constructor's user passed to the DAL object.
 */
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Reports.Main_Reports
{
    public sealed class IsinPledgeReportBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public IsinPledgeReportBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #region +: Is-In wise pledge 

        /// <summary>
        /// Fetches pledge rows for the parameters, maps them and returns the serialized container.
        /// </summary>
        public ServiceResponse GetDataForIsinPledgeReport(IsinPledgeReportSCParam vIsinPledgeReportSCParam)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lLC = new ListContainer();
            List<IsinPledgeReportSC> lIsinPledgeReportSCList = null;
            DataTable lDataTable = null;
            DAL.Reports.IsinPledgeReportDAL DALObj = new DAL.Reports.IsinPledgeReportDAL(CurrUserObj);

            lDataTable = DALObj.GetDataForIsinPledge(vIsinPledgeReportSCParam);
            // Unlike the other report classes, this one checks for a null table as well as an
            // empty one, and does so before mapping.
            if (lDataTable == null || lDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lIsinPledgeReportSCList = fillIsinPledgeReportSCList(lDataTable);
            lLC.Add(lIsinPledgeReportSCList);
            lServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lLC);

            return lServiceResponse;
        }

        /// <summary>
        /// Maps each row to an IsinPledgeReportSC; an empty table gives null.
        /// </summary>
        private List<IsinPledgeReportSC> fillIsinPledgeReportSCList(DataTable mDataTable)
        {
            List<IsinPledgeReportSC> lIsinPledgeList = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            lIsinPledgeList = (from dr in mDataTable.Rows.Cast<DataRow>()
                               select new IsinPledgeReportSC
                               {
                                   CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                   CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                   CPLEDGESUBTYPE = BLLConverter.GetString(dr, "CPLEDGESUBTYPE"),
                                   CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                   DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                                   DPLEDGEEXPDATE = BLLConverter.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                                   NPLEDGESEQUENCENO = BLLConverter.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                   NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE")
                               }).ToList();
            return lIsinPledgeList;
        }
        #endregion
    }
}
