/*
 * Serves three levels of the sub-broker tracker report: the client summary, a zoom split into
 * debit and credit counterparty tables, and a sub-zoom of single transactions. Each public method
 * makes a DAL object with the current user, checks for no data, maps the rows with a private
 * helper that reads columns through BLLConverter, and returns the container compressed by
 * BLLCompressor. The summary mapper numbers its rows from a counter field that is kept on the
 * instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.MISReports;

namespace BLL.MISReports
{
    public sealed class ReportSubBrokerTrackerBLL
    {
        #region Private Members

        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Serial-number counter shared by every fillList call on this instance and never reset, so
        /// numbering carries on across calls. For example, a first call of 3 rows gives 1, 2, 3 and
        /// a second call starts at 4.
        /// </summary>
        int SrNo = 0;
        #endregion

        #region Constructor
        public ReportSubBrokerTrackerBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion
 
        #region ServiceHandles

        /// <summary>
        /// Top-level summary: one item per client, with credit and debit record totals and a serial
        /// number.
        /// </summary>
        public ServiceResponse GetDataForSubbrokertracker(ReportSubbrokertrackerParam vReportSubbrokertrackerParam)
        {
            ServiceResponse objServiceResponse = null;
            ListContainer lstContainer = new ListContainer();
             
            List<ReportSubbrokertrackerSC> lstReportSubbrokertrackerSC = null;
            DataTable mDatatble = null; 
         
            DAL.MISReport.ReportSubbrokertrackerDAL ReportSubbrokertrackerDALobj = new DAL.MISReport.ReportSubbrokertrackerDAL(CurrUserObj);
            mDatatble = ReportSubbrokertrackerDALobj.GetDataForSubbrokertracker(vReportSubbrokertrackerParam);
            if (mDatatble == null || mDatatble.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            // Rows are numbered here from the instance counter, not by the query.
            lstReportSubbrokertrackerSC = fillList(mDatatble);
            lstContainer.Add(lstReportSubbrokertrackerSC);
            

            objServiceResponse = BLLCompressor.Serialize(ref lstContainer);
            return objServiceResponse;
        }
        /// <summary>
        /// Zoom level: the DAL returns a data set with separate debit and credit tables, and both
        /// are mapped and sent together.
        /// </summary>
        public ServiceResponse GetDataForSubbrokertrackerZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParam)
        {
            ServiceResponse objServiceResponse = null;
            ListContainer lstContainer = new ListContainer();
              
            DataSet mDatatble = null;

            DAL.MISReport.ReportSubbrokertrackerDAL ReportSubbrokertrackerDALobj = new DAL.MISReport.ReportSubbrokertrackerDAL(CurrUserObj);
            mDatatble = ReportSubbrokertrackerDALobj.GetDataForSubbrokertrackerZoom(vReportSubbrokertrackerParam);

            // The DAL data set must contain "DebitTable" and "CreditTable"; without them the no-data
            // message is sent before anything is mapped.
            if (mDatatble == null || !mDatatble.Tables.Contains("DebitTable") || !mDatatble.Tables.Contains("CreditTable"))
                DAL.DALException.SendMessage("No Data found for this criteria.");
            // Debit and credit rows use the same mapper and item type. Either list is null if its
            // table has no rows.
            List<ReportSubbrokertrackerZoomSC> lstReportSubbrokertrackerZoomDR = fillListForReportSubBrokerTrackerZoom(mDatatble.Tables["DebitTable"]);
            List<ReportSubbrokertrackerZoomSC> lstReportSubbrokertrackerZoomCR= fillListForReportSubBrokerTrackerZoom(mDatatble.Tables["CreditTable"]);
            // Debit is added before credit, so readers of the container must take the two
            // collections in that order.
            lstContainer.AddCollection(lstReportSubbrokertrackerZoomDR, lstReportSubbrokertrackerZoomCR);

            objServiceResponse = BLLCompressor.Serialize(ref lstContainer);
            return objServiceResponse;
        }
        /// <summary>
        /// Lowest level: one item per transaction with date, ISIN, fee code and quantity.
        /// </summary>
        public ServiceResponse GetDataForSubbrokertrackerSubZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParam)
        {
            ServiceResponse objServiceResponse = null;
            ListContainer lstContainer = new ListContainer();
            List<ReportSubbrokertrackerSubZoomSC> lstReportSubbrokertrackerSubZoomSC = null;
            DataTable mDatatble = null;
            DAL.MISReport.ReportSubbrokertrackerDAL ReportSubbrokertrackerDALobj = new DAL.MISReport.ReportSubbrokertrackerDAL(CurrUserObj);
            mDatatble = ReportSubbrokertrackerDALobj.GetDataForSubbrokertrackerSubZoom(vReportSubbrokertrackerParam);

            if (mDatatble == null || mDatatble.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

 
            lstReportSubbrokertrackerSubZoomSC = fillListForReportSubBrokerTrackerSubZoom(mDatatble);
            lstContainer.Add(lstReportSubbrokertrackerSubZoomSC);

            objServiceResponse = BLLCompressor.Serialize(ref lstContainer);
            return objServiceResponse;
        }

        #endregion
        #region helper
        /// <summary>
        /// Fills SRNO with ++SrNo as each row is mapped. ToList runs the projection at once in row
        /// order, so numbers follow the table order. Zero rows return null and leave the counter
        /// unchanged.
        /// </summary>
        private List<ReportSubbrokertrackerSC> fillList(DataTable mDataTable)
        {
            List<ReportSubbrokertrackerSC> lstReportSubbrokertrackerSC = null;
            if (mDataTable.Rows.Count == 0) return null;

            lstReportSubbrokertrackerSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportSubbrokertrackerSC
            {
                CCLIENTBOID = (BLLConverter.GetString(dr, "CCLIENTBOID")),
                CCLIENTNAME = (BLLConverter.GetString(dr, "CCLIENTNAME")),
                NTOTCRECS = (BLLConverter.GetNullableInt64(dr, "NTOTCRECS")),
                NTOTDRECS = (BLLConverter.GetNullableInt64(dr, "NTOTDRECS")),
                SRNO = ++SrNo
            }).ToList();



            return lstReportSubbrokertrackerSC;
        }
        /// <summary>
        /// Maps one counterparty row to one item with interdepository, off-market and total record
        /// counts.
        /// </summary>
        private List<ReportSubbrokertrackerZoomSC> fillListForReportSubBrokerTrackerZoom(DataTable mDataTable)
        {
            List<ReportSubbrokertrackerZoomSC> lstReportSubbrokertrackerZoomSC = null;
            if (mDataTable.Rows.Count == 0) return null;

            // CCOUNTERBENID is read through GetStringWithoutTrim, while every other text column
            // goes through GetString.
            lstReportSubbrokertrackerZoomSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportSubbrokertrackerZoomSC
            {

                CCOUNTDP = BLLConverter.GetString(dr, "CCOUNTDP"),
                NINTREC = BLLConverter.GetInt32(dr, "NINTREC"),
                NOFFREC = BLLConverter.GetInt32(dr, "NOFFREC"),
                NTOTALREC = BLLConverter.GetInt32(dr, "NTOTALREC"),
                CCOUNTERBENID = BLLConverter.GetStringWithoutTrim(dr, "CCOUNTERBENID"),
                CCOUNTERDP = BLLConverter.GetString(dr, "CCOUNTERDP")
            }).ToList();



            return lstReportSubbrokertrackerZoomSC;
        }
        /// <summary>
        /// Maps transaction rows. Zero rows give null.
        /// </summary>
        private List<ReportSubbrokertrackerSubZoomSC> fillListForReportSubBrokerTrackerSubZoom(DataTable mDataTable)
        {
            List<ReportSubbrokertrackerSubZoomSC> lstReportSubbrokertrackerZoomSC = null;
            if (mDataTable.Rows.Count == 0) return null;

            // CFEESCODEDESC comes from the fee code: 16 or 17 gives "InterDepository", and any
            // other code, for example 5, gives "Off Market".
            lstReportSubbrokertrackerZoomSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportSubbrokertrackerSubZoomSC
            {
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                CFEESCODEDESC = (BLLConverter.GetInt32(dr, "NFEESCODE")==16 || BLLConverter.GetInt32(dr, "NFEESCODE")==17)? "InterDepository" : "Off Market",
                NQTY = BLLConverter.GetDouble(dr, "NQTY")
            }).ToList();



            return lstReportSubbrokertrackerZoomSC;
        }
        #endregion
    }
}
