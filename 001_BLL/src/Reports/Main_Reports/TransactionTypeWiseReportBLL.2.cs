/*
 * Serves a transaction-type-wise report. One method loads the transaction types into a combo box
 * source, and the other loads report rows for the chosen criteria and maps them to
 * TransactionTypewiseDetailsSC objects. Both create a TransactionTypeWiseReportDAL with the
 * current user and call DALException.SendMessage when the result has no rows. They then add the
 * result to a ListContainer without a key and serialize it into a ServiceResponse. No state is
 * kept between calls apart from the user given to the constructor.
 */
using DAL;
using BelmeRa.DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Reports.Main_Reports
{
    public sealed class TransactionTypeWiseReportBLL
    {

        private UserSC CurrUserObj { get; set; }
        public TransactionTypeWiseReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the transaction types as a combo box source built from the CTRANTYPEDESCRIPTION
        /// and Ctransactiontype columns.
        /// </summary>
        public ServiceResponse GetTransactionTypeDetails()
        {
            ServiceResponse mServiceResponse = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            ComboBoxSource mComboBoxSource = new ComboBoxSource();


            var mTransactionTypeWiseReportDAL = new TransactionTypeWiseReportDAL(CurrUserObj);

            mDataTable = mTransactionTypeWiseReportDAL.GetTransactionTypeDetails();
            // A null or empty table leads to a no-data message for the combo before the source is
            // filled.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For Transaction Type Combo");



            mComboBoxSource = BLLHelper.FillComboBoxSource(mDataTable, "CTRANTYPEDESCRIPTION", "Ctransactiontype");

            // The combo source is the container's only entry.
            mListContainer.Add(mComboBoxSource);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;

        }

        /// <summary>
        /// Loads report rows for the given criteria; only the first table of the returned DataSet
        /// is read, and any further tables are ignored.
        /// </summary>
        public ServiceResponse GetTransactionTypeWiseData(TransactionTypewiseReportParamSC vTransactionTypewiseReportSC)
        {
            ServiceResponse mServiceResponse = null;
            DataSet mDataSet = null;
            ListContainer mListContainer = new ListContainer();
            List<TransactionTypewiseDetailsSC> mTransactionTypewiseDetailsSC = null;

            var mTransactionTypeWiseReportDAL = new TransactionTypeWiseReportDAL(CurrUserObj);

            mDataSet = mTransactionTypeWiseReportDAL.GetTransactionTypeWiseData(vTransactionTypewiseReportSC);
            // Only Tables[0] is checked; when it has no rows, DALException.SendMessage is called
            // with a no-data message before mapping.
            if (mDataSet.Tables[0] == null || mDataSet.Tables[0].Rows.Count == 0)
            {
                DALException.SendMessage("No Data Found");
            }
            mTransactionTypewiseDetailsSC = FillTransactionDetails(mDataSet.Tables[0]);


            // The mapped list, or null for an empty table, is the container's only entry.
            mListContainer.Add(mTransactionTypewiseDetailsSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;

        }
        /// <summary>
        /// Maps each row to one details object in table order, with no totals, grouping or running
        /// balance; an empty table yields null rather than an empty list.
        /// </summary>
        static List<TransactionTypewiseDetailsSC> FillTransactionDetails(DataTable dataTable)
        {
            List<TransactionTypewiseDetailsSC> mTransactionTypewiseDetailsSClist = null;

            if (dataTable.Rows.Count == 0) return null;
            // Several columns are read by lower- or mixed-case names such as cldclientcode and
            // Citpannumber. The transaction number is read as Int32, and quantity, dividend, rate
            // and amount are read as double.
            mTransactionTypewiseDetailsSClist = (from dr in dataTable.Rows.Cast<DataRow>()
                                                 select new TransactionTypewiseDetailsSC()
                                                 {
                                                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                     NCDSLTRANSACTIONNO = BLLConverter.GetInt32(dr, "NCDSLTRANSACTIONNO"),
                                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                     CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                                     CLDCLIENTCODE = BLLConverter.GetString(dr, "cldclientcode"),
                                                     CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                                                     NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                     CSETTLENO = BLLConverter.GetString(dr, "CSETTLENO"),
                                                     CTRANSTATUS = BLLConverter.GetString(dr, "CTRANSTATUS"),
                                                     CCOUNTERDP = BLLConverter.GetString(dr, "CCOUNTERDP"),
                                                     CCOUNTERBENID = BLLConverter.GetString(dr, "CCOUNTERBENID"),
                                                     CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                                     CCATYPEDESC = BLLConverter.GetString(dr, "CCATYPEDESC"),
                                                     NDIVINTAMT = BLLConverter.GetDouble(dr, "NDIVINTAMT"),
                                                     NDIVIDEND = BLLConverter.GetDouble(dr, "NDIVIDEND"),
                                                     CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                                                     CITPANNUMBER = BLLConverter.GetString(dr, "Citpannumber"),
                                                     nclosingrate = BLLConverter.GetDouble(dr, "nclosingrate"),
                                                     namt = BLLConverter.GetDouble(dr, "namt"),
                                                     ctrantypedescription = BLLConverter.GetString(dr, "ctrantypedescription"),
                                                     cdpname = BLLConverter.GetString(dr, "cdpname"),
                                                 }).ToList();
            return mTransactionTypewiseDetailsSClist;
        }
    }
}
