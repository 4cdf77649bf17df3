/*
 * Builds a client financial statement report. It fetches a DataTable from the data layer, maps
 * each row into an LdDpFinantialStSC object and returns the objects serialized in a
 * ServiceResponse. GetClientLDFinanceData is the entry point. The request's Summary flag goes to
 * the data layer and also picks which mapper reads the rows, so the mapper must match the columns
 * that query returns. The user object given to the constructor is kept and handed to the
 * data-layer object created on each call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Reports;

using BelmeRa.Model.Authentication;

namespace BLL.Reports
{
    public sealed class LdDpFinancialStatementBLL
    {
        /// <summary>
        /// Set only in the constructor and passed on to the data-layer object built in
        /// GetClientLDFinanceData.
        /// </summary>
        UserSC CurrUserObj
        {
            get;
            set;
        }

        public LdDpFinancialStatementBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetClientLDFinanceData(LdDpFinantialStSC vLdDpFinantialStSC, string vIsBranchLogIn)
        {
            ServiceResponse vServiceResponse = null;
            DataTable vDataTable = null;
            ListContainer vListContainer = new ListContainer();

            // A new data-layer object is created on every call, carrying the stored user object.
            ldDpFinancialStatementDAL vLdDpFinancialStatementDAL = new ldDpFinancialStatementDAL(CurrUserObj);

            // The branch login flag passes through unchanged for the data layer to read.
            vDataTable = vLdDpFinancialStatementDAL.GetClientLDFinanceData(vLdDpFinantialStSC.NFIRMNUMBER, vLdDpFinantialStSC.DFROMDATE, vLdDpFinantialStSC.DTODATE, vLdDpFinantialStSC.CFINANCIALYEAR, vLdDpFinantialStSC.Summary, vIsBranchLogIn);
            
            // The summary mapper leaves DLEDGERDATE unset, while the detail mapper reads that
            // column, so the detail result must include it.
            if (vLdDpFinantialStSC.Summary)
            {
                List<LdDpFinantialStSC> vListOfLdDpFinantialStSC = FillClientLDFinanceDataSummaryList(vDataTable);
                vListContainer.Add(vListOfLdDpFinantialStSC);
            }
            else
            {
                List<LdDpFinantialStSC> vListOfLdDpFinantialStSC = FillClientLDFinanceDataList(vDataTable);
                vListContainer.Add(vListOfLdDpFinantialStSC);
            }
            // The container holds exactly one entry: the mapped list, or null when the table had
            // no rows. Either way it is serialized and returned.
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Produces one object per row, in table order, including the ledger date. An empty table
        /// gives null rather than an empty list.
        /// </summary>
        static List<LdDpFinantialStSC> FillClientLDFinanceDataList(DataTable vDataTable)
        {
            List<LdDpFinantialStSC> vLdDpFinantialStSCList = null;

            // For example, zero rows return null here, while three rows give a three-item list in
            // the same order.
            if (vDataTable.Rows.Count == 0) return null;

            vLdDpFinantialStSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                      select new LdDpFinantialStSC()
                                      {
                                          CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                          CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                          CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                        
                                          DLEDGERDATE = BLLConverter.GetDateTime(dr,"DLEDGERDATE"),
                                          NOPBALANCE = BLLConverter.GetNullableDouble(dr, "NOPBALANCE"),
                                          NRECEIPTAMT = BLLConverter.GetNullableDouble(dr, "NRECEIPTAMT"),
                                          NPMTAMT = BLLConverter.GetNullableDouble(dr, "NPMTAMT"),
                                          NJVNONBILLAMT = BLLConverter.GetNullableDouble(dr, "NJVNONBILLAMT"),
                                          NJVBILLAMT = BLLConverter.GetNullableDouble(dr, "NJVBILLAMT"),
                                          NLDJVTRFAMT= BLLConverter.GetNullableDouble(dr, "NLDJVTRFAMT")

                                      }).ToList<LdDpFinantialStSC>();

            return vLdDpFinantialStSCList;
        }

        /// <summary>
        /// Same row mapping as the detail list, except that DLEDGERDATE is never assigned. The same
        /// null-on-empty rule applies.
        /// </summary>
        static List<LdDpFinantialStSC> FillClientLDFinanceDataSummaryList(DataTable vDataTable)
        {
            List<LdDpFinantialStSC> vLdDpFinantialStSCList = null;

            // As in the detail mapper, an empty table returns null. The caller adds that null to
            // the container unchanged.
            if (vDataTable.Rows.Count == 0) return null;

            vLdDpFinantialStSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                      select new LdDpFinantialStSC()
                                      {
                                          CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                          CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                          CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                          
                                          NOPBALANCE = BLLConverter.GetNullableDouble(dr, "NOPBALANCE"),
                                          NRECEIPTAMT = BLLConverter.GetNullableDouble(dr, "NRECEIPTAMT"),
                                          NPMTAMT = BLLConverter.GetNullableDouble(dr, "NPMTAMT"),
                                          NJVNONBILLAMT = BLLConverter.GetNullableDouble(dr, "NJVNONBILLAMT"),
                                          NJVBILLAMT = BLLConverter.GetNullableDouble(dr, "NJVBILLAMT"),
                                          NLDJVTRFAMT = BLLConverter.GetNullableDouble(dr, "NLDJVTRFAMT")

                                      }).ToList<LdDpFinantialStSC>();

            return vLdDpFinantialStSCList;
        }

    }
}
