/*
 * Builds the client detail-change report. The whole parameter object goes to
 * ClientModifyReportDAL, which returns a DataTable of edit records. Each row becomes a
 * ClientModifyReportDetailsSC, which keeps the caption, the old and new value, the batch, the
 * status and the maker and checker. The resulting list is wrapped in a ListContainer and
 * compressed into the ServiceResponse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using Model.Authentication;
using Model.MISReports;
using Model.Reports;
using BelmeRa.DAL.MISReport;


namespace BLL.MISReports
{
    public sealed class ClientModifyReportBLL
    {
        #region Declarations
        /// <summary>
        /// Set only through the constructor and handed to the DAL on every call.
        /// </summary>
        UserSC mCurrUserObj= null;

        #endregion
        #region Properties
        private UserSC CurrUserObj
        {
            get { return mCurrUserObj; }
            set { mCurrUserObj = value; }
        }

        #endregion

        #region Constructor
        public ClientModifyReportBLL(UserSC vCurrUserObj) { CurrUserObj = vCurrUserObj; }
        #endregion

        /// <summary>
        /// Unlike the open and close reports, this method gives the DAL the whole parameter object
        /// rather than picking fields out of it.
        /// </summary>
        public ServiceResponse GetDataForModifyClient(ClientModifyReportParam vClientModifyReportParam)
        {
            ServiceResponse mServiceResponse = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            List<ClientModifyReportDetailsSC> mClientModifyReportDetailsSCList = new List<ClientModifyReportDetailsSC>();
            ClientModifyReportDAL mClientModifyReportDAL = new ClientModifyReportDAL(CurrUserObj);
            mDataTable = mClientModifyReportDAL.GetDataForModifyClient(vClientModifyReportParam);
            // The message text differs from the other reports ("No Data Found"), so clients that
            // match on the text must allow for both forms.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            mClientModifyReportDetailsSCList = FillClientModifyDetails(mDataTable);
            mListContainer.Add(mClientModifyReportDetailsSCList);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }


        //Method to Fill the List
        private static List<ClientModifyReportDetailsSC> FillClientModifyDetails(DataTable dtDataTable)
        {
            List<ClientModifyReportDetailsSC> mClientModifyReportDetailsSCList = null;
            // Returns null when there are no rows, which replaces the empty list created by the
            // caller.
            if (dtDataTable.Rows.Count == 0)
                return null;
            // DUPLOADEDON is stored as text: the date is formatted as dd/MM/yyyy, and if the date
            // is 01-01-0001 a single space is stored instead. The custom format's "/" is the
            // current culture's date separator.
            mClientModifyReportDetailsSCList = dtDataTable.Rows.Cast<DataRow>().Select(dr => new ClientModifyReportDetailsSC()
            {
                NEDITTRANNUMBER = BLLConverter.GetInt32(dr, "NEDITTRANNUMBER"),                
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DUPDATEDON = BLLConverter.GetDateTime(dr, "DUPDATEDON"),
                CCAPTION = BLLConverter.GetString(dr, "CCAPTION"),                                                                                                
                CCOLUMNVALUE = BLLConverter.GetString(dr, "CCOLUMNVALUE"),
                COLDVALUE = BLLConverter.GetString(dr, "COLDVALUE"),
                NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),                
                CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),                
                CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                DOB = BLLConverter.GetDateTime(dr, "DDOB"),
                DUPLOADEDON = BLLConverter.GetDateTime(dr, "DUPLOADEDON").Date == System.DateTime.MinValue ? " " : BLLConverter.GetDateTime(dr, "DUPLOADEDON").ToString("dd/MM/yyyy")
            }).ToList();

            return mClientModifyReportDetailsSCList;
        }

    }
}
