/*
 * Produces the courier document details report. GetDataForCourier passes the firm number, date
 * range and from-code from the request object to CourierDocDetailsReportDAL. It maps the returned
 * rows into CourierDocDetailsReportSC items and serializes the list through BLLCompressor into a
 * ServiceResponse. The same type serves as both request and result row, but only four of its
 * fields are read as input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL.MISReport;
using System.ServiceModel;

namespace BLL.MISReports
{
    public class CourierDocDetailsReportBLL
    {
        #region Properties...
        /// <summary>
        /// Get or set Current User Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor...
        /// <summary>
        /// Stores the user that the DAL created on each report call is built with.
        /// </summary>
        public CourierDocDetailsReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods...

        public ServiceResponse GetDataForCourier(CourierDocDetailsReportSC vCourierDocDetailsReportSC)
        {
            ServiceResponse response = null;
            ListContainer listContainer = new ListContainer();
            DataTable mDataTable = null;
            CourierDocDetailsReportDAL modifyReportDAL = new CourierDocDetailsReportDAL(CurrUserObj);
            List<CourierDocDetailsReportSC> vCourierDocDetailsReport = null;
            // Only NFIRMNUMBER, DFROMDATE, DTODATE and CFROMCODE are sent, so any other field set
            // on the request object has no effect on the query.
            mDataTable = modifyReportDAL.GetDataForCourier(vCourierDocDetailsReportSC.NFIRMNUMBER, vCourierDocDetailsReportSC.DFROMDATE, vCourierDocDetailsReportSC.DTODATE, vCourierDocDetailsReportSC.CFROMCODE);
            // Mapping happens before the empty-table check, so for a table with no rows the
            // container already holds an empty list by the time SendMessage is reached.
            vCourierDocDetailsReport = FillCourierDocDetailsReportSC(mDataTable);
            listContainer.Add(vCourierDocDetailsReport);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            response = BLLCompressor.Serialize(ref listContainer);
            return response;
        }

        
        #endregion

        #region Private Methods...
        /// <summary>
        /// Unlike the other fill methods here it has no zero-row guard, so an empty table gives an
        /// empty list rather than null. Each row becomes one item in row order, with firm, lot,
        /// sub-transaction, document code and POD status read as 16-bit integers.
        /// </summary>
        public static List<CourierDocDetailsReportSC> FillCourierDocDetailsReportSC(DataTable vDataTable)
        {
            List<CourierDocDetailsReportSC> items = new List<CourierDocDetailsReportSC>();
            items = vDataTable.Rows.Cast<DataRow>().Select(dr => new CourierDocDetailsReportSC
            {
                NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                NLOTNO = BLLConverter.GetInt16(dr, "NLOTNO"),
                NSUBTRANSACTION = BLLConverter.GetInt16(dr, "NSUBTRANSACTION"),
                DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                CCOURIERCODE = BLLConverter.GetString(dr, "CCOURIERCODE"),
                CCOURIERNAME = BLLConverter.GetString(dr, "CCOURIERNAME"),
                CTYPE = BLLConverter.GetString(dr, "CTYPE"),
                CTYPEID = BLLConverter.GetString(dr, "CTYPEID"),
                NDOCUMENTCODE = BLLConverter.GetInt16(dr, "NDOCUMENTCODE"),
                CDOCUMENTDESC = BLLConverter.GetString(dr, "CDOCUMENTDESC"),
                CSEARCHKEY = BLLConverter.GetString(dr, "CSEARCHKEY"),
                CREMARK = BLLConverter.GetString(dr, "CREMARK"),
                CPODCODE = BLLConverter.GetString(dr, "CPODCODE"),
                DPODDATE = BLLConverter.GetDateTime(dr, "DPODDATE"),
                NPODSTATUS = BLLConverter.GetInt16(dr, "NPODSTATUS"),
                CPODSTATUSDESC = BLLConverter.GetString(dr, "CPODSTATUSDESC"),
                CPODSTATUSREMARK = BLLConverter.GetString(dr, "CPODSTATUSREMARK"),
                DPODSTATUSDATE = BLLConverter.GetDateTime(dr, "DPODSTATUSDATE"),
                COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                DMODIFYDATE = BLLConverter.GetDateTime(dr, "DMODIFYDATE"),
                CINOUTFLAG = BLLConverter.GetString(dr, "CINOUTFLAG"),

            }).ToList();


            return items;
        }
        #endregion
    }
}
