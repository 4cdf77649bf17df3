/*
 * Builds the courier document tracking report. A firm, a date range and a from-code are taken from
 * a CourierDocDetailsReportSC and passed to CourierDocDetailsReportDAL. The DAL result is mapped
 * row by row into the same SC type, wrapped in a ListContainer and compressed into the
 * ServiceResponse. The user object given to the constructor is the only state the class keeps.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Authentication;
using BelmeRa.DAL.MISReport;
using Model;
using Model.MISReports;
using DAL;
using Model.Reports;



namespace BLL.MISReports
{
   public class CourierDocDetailsReportBLL
    {
        UserSC mCurrUserObj;
        /// <summary>
        /// The user passed to the DAL on every call.
        /// </summary>
        UserSC CurrUserObj
        {
            get { return mCurrUserObj; }

            set { mCurrUserObj = value; }

        }

        public CourierDocDetailsReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The report's search values travel in the same CourierDocDetailsReportSC type that the
        /// result rows are mapped into.
        /// </summary>
        public ServiceResponse GetDataForCourier(CourierDocDetailsReportSC vCourierDocDetailsReportSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable = null;
            CourierDocDetailsReportDAL mCourierDocDetailsReportDAL = new CourierDocDetailsReportDAL(CurrUserObj);
            List<CourierDocDetailsReportSC> mCourierDocDetailsReportSC = null;
            mDataTable = mCourierDocDetailsReportDAL.GetDataForCourier(vCourierDocDetailsReportSC.NFIRMNUMBER, vCourierDocDetailsReportSC.DFROMDATE, vCourierDocDetailsReportSC.DTODATE, vCourierDocDetailsReportSC.CFROMCODE);

            // Here the rows are mapped and added to the container before the empty check below,
            // which is the reverse of the order the other report classes use.
            mCourierDocDetailsReportSC = FillCourierDocDetailsReportSC(mDataTable);
            mListContainer.Add(mCourierDocDetailsReportSC);
            // A null or empty table is passed to DAL.DALException.SendMessage.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

                mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }
    


    /// <summary>
    /// Public and static, so other code can map a courier DataTable without an instance or a user.
    /// It has no zero-row shortcut, so an empty table yields an empty list.
    /// </summary>
    public static List<CourierDocDetailsReportSC> FillCourierDocDetailsReportSC(DataTable vDataTable)
    {
        // The empty list created here is replaced by the ToList result below.
        List<CourierDocDetailsReportSC> mlstCourierdetSC = new List<CourierDocDetailsReportSC>();

        // All numeric columns are read as Int16 and every date as non-null, including the POD and
        // status dates.
        mlstCourierdetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new CourierDocDetailsReportSC()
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
        return mlstCourierdetSC;

    }




    }
}
