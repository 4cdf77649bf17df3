/*
 * Fetches DPF7 report rows for the service layer and returns them serialized. GetDataForDPF7
 * passes the caller's parameters unchanged to ReportDPF7DAL, maps each row into a ReportDPF7SC
 * through fillList, wraps the list in a ListContainer and serializes it. When there are no rows it
 * sends the "No Data found" message and returns null, so it serializes only when data exists.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Model.Authentication;
using Model.MISReports;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    /// <summary>
    /// This class is used to fetch data from repository and return it to service for 
    /// Report DPF7.
    /// </summary>
    public sealed class ReportDPF7BLL
    {
        #region Properties
        /// <summary>
        /// Session user set at construction and passed only to the DAL.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        ///  Constructor of a class having currentuser object as input parameter
        /// </summary>
        /// <param name="vCurrUserObj">object of currentsession</param>
        public ReportDPF7BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Get

        /// <summary>
        /// This method is used to fetch data from repository and return it to service(html)
        /// </summary>
        /// <param name="vReportDPF7ParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForDPF7(ReportDPF7ParamSC vReportDPF7ParamSC)
        {
            ServiceResponse response = null;
            ListContainer mlistcontainer = new ListContainer();
            List<ReportDPF7SC> vReportDPF7List = null;
            DataTable mDataTable = null;
            
            ReportDPF7DAL vReportDPF7DAL = new ReportDPF7DAL(CurrUserObj);
            mDataTable = vReportDPF7DAL.GetDataForDPF7(vReportDPF7ParamSC);
            // fillList reads mDataTable.Rows before the null test below, so this line expects the
            // DAL to return a table object.
            vReportDPF7List = fillList(mDataTable);

            mlistcontainer.Add(vReportDPF7List);

            // In the empty case response is never assigned, so a null ServiceResponse is returned;
            // the serialized container is produced only when at least one row exists.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }
            else
            {
                response = BLLCompressor.Serialize(ref mlistcontainer);
            }
            return response;
        }
        #endregion

        #region FillList

        /// <summary>
        /// This function returns ReportDPF7List
        /// </summary>
        private List<ReportDPF7SC> fillList(DataTable mDataTable)
        {
            List<ReportDPF7SC> mlist = null;
            // An empty table gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
                         select new ReportDPF7SC()
                         {
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                             CDESCRIPTION = BLLConverter.GetString(dr, "CDESCRIPTION"),
                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                             CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                             DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                             NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY")
                         }).ToList();

                return mlist;
            }
        }
        #endregion

    }
}
