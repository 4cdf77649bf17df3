/*
 * Builds the client ageing report for debit and credit balances. The DAL returns a table for the
 * given parameters, and FillClientAgeingDetailsReport turns each row into a
 * ClientAgeingDetailsReportSC holding a ledger amount and six age buckets. The list goes into a
 * ListContainer, which BLLCompressor.Serialize turns into the ServiceResponse. The user passed to
 * the constructor is handed on to the DAL on each request.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Web;
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class ClientAgeingDetailsReportBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user object is kept so that every DAL instance this class creates gets the same
        /// user.
        /// </summary>
        public ClientAgeingDetailsReportBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataForDebitCreditAgingFOR3year(ClientAgeingDetailsReportParamSC vClientAgeingDetailsReportParamSC)
        {
            ListContainer mListContainer = null; ServiceResponse mResponse = null;
            List<ClientAgeingDetailsReportSC> mClientAgeingDetailsReportSC = null;
            DataTable mDataTable = null;
            mListContainer = new ListContainer();
            ClientAgeingDetailsReportDAL mClientAgeingDetailsReportDAL = new ClientAgeingDetailsReportDAL(CurrUserObj);
            mDataTable = mClientAgeingDetailsReportDAL.GetDataForDebitCreditAgingFOR3year(vClientAgeingDetailsReportParamSC);
            // The fill runs before the null check below; a null table yields an empty list
            // and then reaches the no-data message.
            mClientAgeingDetailsReportSC = FillClientAgeingDetailsReport(mDataTable);
            // The list is added before the empty check, so the container holds a list even when no
            // rows came back.
            mListContainer.Add(mClientAgeingDetailsReportSC);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }


        private List<ClientAgeingDetailsReportSC> FillClientAgeingDetailsReport(DataTable dt)
        {
            List<ClientAgeingDetailsReportSC> mClientAgeingDetailsReportSC = new List<ClientAgeingDetailsReportSC>();
            // A null table gives an empty list rather than null, so the caller always adds a list
            // object to the container.
            if (dt == null) return mClientAgeingDetailsReportSC;
            try
            {

                // Each row becomes one item, in table order. The six bucket columns, from under
                // three months to over three years, go into the matching properties. The ledger
                // amount sits beside them as read from the row and is not summed here.
                mClientAgeingDetailsReportSC = dt.Rows.Cast<DataRow>().Select(dr => new ClientAgeingDetailsReportSC()
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    NLEDGERAMOUNT = BLLConverter.GetDouble(dr, "NLEDGERAMOUNT"),
                    LessThen3Months = BLLConverter.GetDouble(dr, "LessThen3Months"),
                    Between3and6Months = BLLConverter.GetDouble(dr, "Between3and6Months"),
                    Between6monthsand1Year = BLLConverter.GetDouble(dr, "Between6monthsand1Year"),
                    Between1and2Year = BLLConverter.GetDouble(dr, "Between1and2Year"),
                    Between2and3Years = BLLConverter.GetDouble(dr, "Between2and3Years"),
                    MoreThen3Years = BLLConverter.GetDouble(dr, "MoreThen3Years")
                }).ToList();
                return mClientAgeingDetailsReportSC;
            }
            finally
            {

            }
        }
    }
}
