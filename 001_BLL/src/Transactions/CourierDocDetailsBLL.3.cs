/*
 * Supports courier document tracking. It builds two drop-down sources, document ids and POD
 * statuses, from a DataSet. It loads the document rows for a lot and copies header fields from the
 * first row back into the caller's parameter object. It saves entries after the file name has been
 * rewritten through UploadFileBLL.GenerateCSVFile. Problems are reported through
 * DAL.DALException.SendMessage, and results are serialized in a ListContainer with BLLCompressor.
 */
using BLL;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace BLL.Transactions
{
    public sealed class CourierDocDetailsBLL
    {
        private UserSC CurrUserObj { get; set; }

        public CourierDocDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Get list for Doument Id and PodStatus
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public ServiceResponse GetListForDoucumentIdPodStatus(int vFirmNumber)
        {
            ServiceResponse mServiceResponse = null;
            DataSet mDataSet = null;
            ListContainer mListContainer = null;
            CourierDocDetailsDAL mAuthenticationDAL = new CourierDocDetailsDAL(CurrUserObj);
            mDataSet = mAuthenticationDAL.GetListForDoucumentIdPodStatus(vFirmNumber);
            mListContainer = new ListContainer();
            if (mDataSet == null) DAL.DALException.SendMessage("No Data Found");

            ComboBoxSource mComboBoxSource = new ComboBoxSource();

            mComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblPodStatus"], "cPodStatusdesc", "nPodStatus");
            mListContainer.Add(mComboBoxSource);

            mComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables["TblDocId"], "CDOCUMENTDESC", "NDOCUMENTCODE");
            mListContainer.Add(mComboBoxSource);

            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Save courier Doc details
        /// </summary>
        /// <param name="vCourierDocDetailsParamSC"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SavecourierDocdetails(CourierDocDetailsParamSC vCourierDocDetailsParamSC, String vUact)
        {
            String mRetString = String.Empty;
            vCourierDocDetailsParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vCourierDocDetailsParamSC.CFILENAME);
            mRetString = new CourierDocDetailsDAL(CurrUserObj).savecourierDocdetails(vCourierDocDetailsParamSC, vUact);
            return mRetString;
        }

        /// <summary>
        /// Get data courier Details
        /// </summary>
        /// <param name="vCourierDocDetailsParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataCourierDetails(ref CourierDocDetailsParamSC vCourierDocDetailsParamSC)
        {
            string mColumns = string.Empty;
            string mLotNo = string.Empty;
            ServiceResponse mServiceResponse = null;
            List<CourierDocDetailsSC> mCourierDocDetailsList = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = null;
            CourierDocDetailsDAL mAuthenticationDAL = new CourierDocDetailsDAL(CurrUserObj);
            mDataTable = mAuthenticationDAL.GetDataCourierDetails(vCourierDocDetailsParamSC, out mColumns);
            mListContainer = new ListContainer();
            if (mColumns != "Ok")
            {
                       // Joins nLotNo from every row with ", ", so rows with lots 12 and 15
                       // produce the message status, then a newline, then "12, 15".
                       mLotNo = string.Join(", ", mDataTable.AsEnumerable().Select(x => x["nLotNo"].ToString()).ToArray());
                       DAL.DALException.SendMessage(mColumns + "\n" + mLotNo);
            }
            else
            {
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                {
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                }
                else
                {
                    mCourierDocDetailsList = fillCourierDocDetailsList(mDataTable);

                    // Entry date, courier code and name, lot number and in/out flag are read only
                    // from the first row.
                    DataRow mDataRow = mDataTable.Rows[0];
                    vCourierDocDetailsParamSC.DENTRYDATE = BLLConverter.GetDateTime(mDataRow, "DENTRYDATE");
                    vCourierDocDetailsParamSC.CFROMCODE = BLLConverter.GetString(mDataRow, "CCOURIERCODE");
                    vCourierDocDetailsParamSC.nlotno = BLLConverter.GetInt64(mDataRow, "NLOTNO");
                    vCourierDocDetailsParamSC.CFROMDESC = BLLConverter.GetString(mDataRow, "CCOURIERNAME");
                    vCourierDocDetailsParamSC.CINOUTFLAG = BLLConverter.GetString(mDataRow, "CINOUTFLAG");
                }
            }

            // The list, which may be null, goes first and the updated parameter second, so the
            // response carries both the rows and the header values.
            mListContainer.Add(mCourierDocDetailsList);
            mListContainer.Add(vCourierDocDetailsParamSC);

            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// FillcourierDocDetails list
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns></returns>
        private List<CourierDocDetailsSC> fillCourierDocDetailsList(DataTable mDataTable)
        {
            List<CourierDocDetailsSC> mCourierDocDetailsList = null;
            if (mDataTable.Rows.Count == 0) return null;
            mCourierDocDetailsList = mDataTable.Rows.Cast<DataRow>().Select(
            dr => new CourierDocDetailsSC
            {
                CDOCUMENTDESC = BLLConverter.GetString(dr, "NDOCUMENTCODE"),
                CPODCODE = BLLConverter.GetString(dr, "CPODCODE"),
                DSTATUSDATE = BLLConverter.GetNullableDateTime(dr, "DPODSTATUSDATE"),
                CREMARK = BLLConverter.GetString(dr, "CREMARK"),
                CSEARCHKEY = BLLConverter.GetString(dr, "CSEARCHKEY"),
                CPODSTATUSDESC = BLLConverter.GetString(dr, "NPODSTATUS"),
                CSTATUSREMARK = BLLConverter.GetString(dr, "CPODSTATUSREMARK"),
                CTYPE = BLLConverter.GetString(dr, "CTYPE"),
                CTYPEID = BLLConverter.GetString(dr, "CTYPEID"),
                DPODDATE = BLLConverter.GetNullableDateTime(dr, "DPODDATE")
            }).ToList();

            return mCourierDocDetailsList;
        }

    }
}
