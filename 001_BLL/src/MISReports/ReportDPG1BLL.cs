/*
 * Fetches DPG1 transaction rows for the service layer and returns them serialized.
 * GetDataForDPG1Report passes the caller's parameters to ReportDPG1DAL, checks for an empty
 * result, maps rows into ReportDPG1SC records through FillData, and serializes the resulting list
 * directly rather than through a ListContainer. The session user reaches the DAL only through its
 * constructor.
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
    public sealed class ReportDPG1BLL
    {
        #region Properties

        /// <summary>
        /// Session user captured once at construction; no field of it is copied onto the
        /// parameters.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #region Constructor

        /// <summary>
        ///  Constructor for ReportDPG1BLL class having the UserSC instance as the only parameter.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC instance containing details of user currently logged in.</param>
        public ReportDPG1BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        #endregion

        #region Get



        public ServiceResponse GetDataForDPG1Report(ReportDPG1ParamSC vReportDPG1ParamSC)
        {
            ServiceResponse response = null;
            DataTable mDataTable = null;
            ListContainer mlistcontainer = new ListContainer();
            List<ReportDPG1SC> vReportDPG1List = null;
            ReportDPG1DAL vReportDPG1DAL = new ReportDPG1DAL(CurrUserObj);
            
            mDataTable = vReportDPG1DAL.GetDataForDPG1(vReportDPG1ParamSC);
            // Here the empty check comes before mapping, and its message text, "No Data Found",
            // differs from the other reports.
            if (mDataTable == null || mDataTable.Rows.Count == 0 )
            {
                DALException.SendMessage("No Data Found");
            }
            vReportDPG1List = FillData(mDataTable);
            // The list itself is passed by reference to BLLCompressor.Serialize, not wrapped in a
            // ListContainer, so a null list is what gets serialized when there are no rows.
            response = BLLCompressor.Serialize(ref vReportDPG1List);
            return response;
        }
        #endregion

        #region FillList

        /// <summary>
        /// This is used to fill the data structure from DataTable
        /// </summary>
        /// <param name="mDataTable">DataTable containing data data source</param>
        /// <returns>List of ReportDPG1SC data structures</returns>
        private List<ReportDPG1SC> FillData(DataTable mDataTable)
        {
            List<ReportDPG1SC> mlist = null;
            // FillData reads Rows without a null test, so it needs a table object; zero rows
            // return null.
            if (mDataTable.Rows.Count == 0)
            {
               
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
                         select new ReportDPG1SC()
                         {
                             DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                             NSUBNUMBER = BLLConverter.GetInt32(dr, "NSUBNUMBER"),
                             CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO"),
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                             CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                             CCOUNTERDPID = BLLConverter.GetString(dr, "CCOUNTERDPID"),
                             CCOUNTERBOID = BLLConverter.GetString(dr, "CCOUNTERBOID"),
                             NSEQUENCENO = BLLConverter.GetInt32(dr, "NSEQUENCENO"),
                             CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                             NVALUE = BLLConverter.GetInt32(dr, "NVALUE")

                         }).ToList();

                return mlist;
            }
        }
        #endregion
    }
}
