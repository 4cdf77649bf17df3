/*
 * Fetches data for a report that lists transactions by type from TransactionTypeWiseReportDAL and
 * returns it packed in a ServiceResponse. GetTransactionTypeDetails turns the list of transaction
 * types into a combo-box source. GetTransactionTypeWiseData runs the report for the caller's
 * parameters and maps the first result table into TransactionTypewiseDetailsSC objects through
 * FillTransactionDetails. Both methods put their single result in a fresh ListContainer and pass
 * it through BLLCompressor.Serialize. Each call creates its own DAL object with the user given to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using DAL.Reports;
using Model.Reports.Main_Reports;

namespace BLL.Reports.Main_Reports
{
    public sealed class TransactionTypeWiseReportBLL
    {
        #region private variables
        /// <summary>
        /// User handed to every DAL object this class creates; set once in the constructor and
        /// never changed afterwards.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj;
        #endregion
        public TransactionTypeWiseReportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetTransactionTypeDetails()
        {
            Model.ServiceResponse response = null;
            DataTable dataTable = null;
            Model.ListContainer lstContainer = new Model.ListContainer();
            Model.ComboBoxSource ResultComboBoxSource = new Model.ComboBoxSource();
            BelmeRa.DAL.Reports.TransactionTypeWiseReportDAL TransactionTypeDes = new BelmeRa.DAL.Reports.TransactionTypeWiseReportDAL(CurrUserObj);

            dataTable = TransactionTypeDes.GetTransactionTypeDetails();
            if (dataTable == null || dataTable.Rows.Count == 0) { DALException.SendMessage("No Data Found For Transaction Type Combo"); }
            // The combo source is built from the CTRANTYPEDESCRIPTION and NTRANSACTIONTYPE
            // columns, pairing each type's text with its numeric code, and it is the container's
            // only entry.
            ResultComboBoxSource = BLLHelper.FillComboBoxSource(dataTable, "CTRANTYPEDESCRIPTION", "NTRANSACTIONTYPE");
            lstContainer.Add(ResultComboBoxSource);
            response = BLLCompressor.Serialize(ref lstContainer);
            return response;
        }

        /// <summary>
        /// Builds the report for the given parameters; whatever the row count, the response carries
        /// exactly one entry in its container.
        /// </summary>
        public Model.ServiceResponse GetTransactionTypeWiseData(TransactionTypewiseReportParamSC vTransactionTypewiseReportSC)
        {
            Model.ServiceResponse response = null;
            DataSet dataSet = null;
            Model.ListContainer lstContainer = new Model.ListContainer();
            List<TransactionTypewiseDetailsSC> Result_TransactionTypewiseDetailsSC = null;
            BelmeRa.DAL.Reports.TransactionTypeWiseReportDAL One_TransactionTypeWiseReportDAL = new BelmeRa.DAL.Reports.TransactionTypeWiseReportDAL(CurrUserObj);

            dataSet = One_TransactionTypeWiseReportDAL.GetTransactionTypeWiseData(vTransactionTypewiseReportSC);
            // Only Tables[0] of the returned set is checked and read; any further tables in the
            // set are ignored.
            if (dataSet.Tables[0] == null || dataSet.Tables[0].Rows.Count == 0)
            {
                DALException.SendMessage("No Data Found");
            }
            // An empty table makes FillTransactionDetails return null, so if the no-data message
            // above does not end the call, the container carries null rather than an empty list.
            Result_TransactionTypewiseDetailsSC = FillTransactionDetails(dataSet.Tables[0]);
            lstContainer.Add(Result_TransactionTypewiseDetailsSC);
            response = BLLCompressor.Serialize(ref lstContainer);
            return response;
        }

        /// <summary>
        /// Maps each row, in table order, to one TransactionTypewiseDetailsSC through the
        /// BLLConverter getters; returns null, not an empty list, when the table has no rows.
        /// </summary>
        private static List<TransactionTypewiseDetailsSC> FillTransactionDetails(DataTable dataTable)
        {
            List<TransactionTypewiseDetailsSC> lsttransactionwiseSC = null;

            if (dataTable.Rows.Count == 0) return null;
            lsttransactionwiseSC = (from DataRow dr in dataTable.Rows
                           select new TransactionTypewiseDetailsSC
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
                               CCOUNTERDP = BLLConverter.GetString(dr, "CCOUNTERDP"),
                               CCOUNTERBENID = BLLConverter.GetString(dr, "CCOUNTERBENID"),
                               CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                               CCATYPEDESC = BLLConverter.GetString(dr, "CCATYPEDESC"),
                               NDIVINTAMT = BLLConverter.GetDouble(dr, "NDIVINTAMT"),
                               NDIVIDEND = BLLConverter.GetDouble(dr, "NDIVIDEND"),
                               CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS")
                           }).ToList();
            return lsttransactionwiseSC;
        }

    }
}
