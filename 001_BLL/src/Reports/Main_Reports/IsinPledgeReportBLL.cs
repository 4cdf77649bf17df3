/*
 * Builds the pledge report. The DAL is asked for rows that match the criteria, and each row is
 * mapped onto an IsinPledgeReportSC. The list is then put in a ListContainer, and the container is
 * serialized into a ServiceResponse. The user object given to the constructor is passed to the DAL
 * on each request. When the query gives back no table, or a table with no rows, a no-data message
 * is sent through DALException.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using DAL.Reports;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Reports.Main_Reports;


namespace BLL.Reports.Main_Reports
{
    public sealed class IsinPledgeReportBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion
        #region Constructor
        /// <summary>
        /// vCurrUserObj is kept for the life of the instance and is handed to every DAL object that
        /// this class creates.
        /// </summary>
        public IsinPledgeReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        #region Methods

        public ServiceResponse GetDataForIsinPledgeReport(IsinPledgeReportSCParam vIsinPledgeReportSCParam)
        {
            ServiceResponse tReturn = null;
            ListContainer oListContainer = new ListContainer();
            List<IsinPledgeReportSC> oIsinPledgeReportList = null;
            DataTable oDataTable = null;

            IsinPledgeReportDAL oIsinPledgeReportDAL = new IsinPledgeReportDAL(CurrUserObj);
            oDataTable = oIsinPledgeReportDAL.GetDataForIsinPledge(vIsinPledgeReportSCParam);

            // Only the SendMessage call on the next line depends on this check; the mapping and
            // serialization steps below it are outside the if.
            if (oDataTable == null || oDataTable.Rows.Count == 0) 
            DALException.SendMessage("No Data found for this criteria.");
            oIsinPledgeReportList = fillIsinPledgeReportSCList(oDataTable);
            oListContainer.Add(oIsinPledgeReportList);

            tReturn = BLLCompressor.Serialize(ref oListContainer);
            return tReturn;
        }

        private List<IsinPledgeReportSC> fillIsinPledgeReportSCList(DataTable mDataTable)
        {
            List<IsinPledgeReportSC> lIsinPledgeReportSCList = null;
            if (mDataTable.Rows.Count == 0) return null;
            // Each column name here must match a column in the table the DAL query returns.
            // DPLEDGEEXPDATE is read as a nullable date, but DDATEOFPLEDGE is not.
            lIsinPledgeReportSCList = mDataTable.Rows.Cast<DataRow>().Select(dr => new IsinPledgeReportSC()
            {

                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                CPLEDGESUBTYPE = BLLConverter.GetString(dr, "CPLEDGESUBTYPE"),
                DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = BLLConverter.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                NPLEDGESEQUENCENO =BLLConverter.GetInt64(dr, "NPLEDGESEQUENCENO"),
                NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE")
                


            }).ToList();

          return lIsinPledgeReportSCList;
        }

        #endregion
    }
}
