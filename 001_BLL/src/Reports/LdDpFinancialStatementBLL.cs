/*
 * Builds the client ledger financial statement. The request's firm number, date range, financial
 * year and Summary flag, together with the branch-login string, go to the DAL. The rows that come
 * back are mapped to LdDpFinantialStSC objects. The same Summary flag picks both the DAL query and
 * the row mapper, so the two always work from the same setting. Either list is wrapped in a
 * ListContainer and serialized into a ServiceResponse. The user object given to the constructor is
 * passed to the DAL.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using Model.Authentication;
using Model.Reports;
using BelmeRa.DAL.Reports;
using BLL;

namespace BLL.Reports
{
    public sealed class LdDpFinancialStatementBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor
        public LdDpFinancialStatementBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        public ServiceResponse GetClientLDFinanceData(LdDpFinantialStSC vLdDpFinantialStSC, string vIsBranchLogIn)
        {

            ServiceResponse tReturn = null;
            DataTable tDataTable = null;
            ListContainer tListContainer = new ListContainer();
     
            ldDpFinancialStatementDAL tldDpFinancialStatementDAL = new ldDpFinancialStatementDAL(CurrUserObj);
            // vIsBranchLogIn is passed through unchanged; this class never reads it itself.
            tDataTable = tldDpFinancialStatementDAL.GetClientLDFinanceData(vLdDpFinantialStSC.NFIRMNUMBER, vLdDpFinantialStSC.DFROMDATE, vLdDpFinantialStSC.DTODATE, vLdDpFinantialStSC.CFINANCIALYEAR, vLdDpFinantialStSC.Summary,vIsBranchLogIn );

            // There is no empty-result check here. With zero rows, both fill methods return null,
            // and that null is what gets added to the container.
            if (vLdDpFinantialStSC.Summary)
            {
                List<LdDpFinantialStSC> oLdDpFinantialStSCList = FillClientLDFinanceDataSummaryList(tDataTable);
                tListContainer.Add(oLdDpFinantialStSCList);
            }
            else
            {
                List<LdDpFinantialStSC> oLdDpFinantialStSCList = FillClientLDFinanceDataList(tDataTable);
                tListContainer.Add(oLdDpFinantialStSCList);
            }

            tReturn = BLLCompressor.Serialize(ref tListContainer);
            return tReturn;

        }


        /// <summary>
        /// Detail mapping gives one object per row and includes DLEDGERDATE, read as a non-nullable
        /// date. The amount columns go through GetNullableDouble, so those fields can hold null.
        /// </summary>
        private static List<LdDpFinantialStSC> FillClientLDFinanceDataList(DataTable vDataTable)
        {
            List<LdDpFinantialStSC> oLdDpFinantialStSCList = null;
            if (vDataTable.Rows.Count == 0) return null;
            oLdDpFinantialStSCList = vDataTable.Rows.Cast<DataRow>().Select(dr => new LdDpFinantialStSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                DLEDGERDATE = BLLConverter.GetDateTime(dr, "DLEDGERDATE"),
                NOPBALANCE = BLLConverter.GetNullableDouble(dr, "NOPBALANCE"),
                NRECEIPTAMT = BLLConverter.GetNullableDouble(dr, "NRECEIPTAMT"),
                NPMTAMT = BLLConverter.GetNullableDouble(dr, "NPMTAMT"),
                NJVNONBILLAMT = BLLConverter.GetNullableDouble(dr, "NJVNONBILLAMT"),
                NJVBILLAMT = BLLConverter.GetNullableDouble(dr, "NJVBILLAMT"),
                NLDJVTRFAMT =BLLConverter.GetNullableDouble(dr, "NLDJVTRFAMT")

            }).ToList();

            return oLdDpFinantialStSCList;
        }

        /// <summary>
        /// Same mapping as the detail list, except that DLEDGERDATE is not read, so on summary
        /// objects that field keeps its default value.
        /// </summary>
        private static List<LdDpFinantialStSC> FillClientLDFinanceDataSummaryList(DataTable vDataTable)
        {
            List<LdDpFinantialStSC> oLdDpFinantialStSCList = null;
            if (vDataTable.Rows.Count == 0) return null;
            oLdDpFinantialStSCList = vDataTable.Rows.Cast<DataRow>().Select(dr => new LdDpFinantialStSC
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


            }).ToList();
            return oLdDpFinantialStSCList;
        }



        #endregion
    }

}
