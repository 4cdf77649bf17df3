/*
 * Fetches the client risk category summary for the given criteria and returns it serialized. The
 * DAL query result is mapped into RiskCategorywiseSummarySC rows, and an empty result is reported
 * through DALException.SendMessage. The list is then wrapped in a ListContainer and serialized
 * with BLLCompressor.Serialize. The same RiskCategorywiseSummarySC type serves both as the query
 * criteria and as the row type of the result.
 */
using System;
using System.Collections.Generic;
using BelmeRa.DAL.Reports.Main_Reports;
using System.Data;
using BelmeRa.Model.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Linq;

namespace BLL.Reports.Main_Reports
{
    public class RiskCategorywiseSummaryBLL
    {
        #region "Local Variable"

        private UserSC CurrUserObj { get; set; }

        #endregion

        public RiskCategorywiseSummaryBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Mapping runs before the row-count check. For an empty table, FillRiskCategorywiseSummary
        /// has therefore already returned null by the time SendMessage is called.
        /// </summary>
        public ServiceResponse GetDataForClientRiskCategorywiseSummary(RiskCategorywiseSummarySC vRiskCategorywiseSummarySC)
        {
            List<RiskCategorywiseSummarySC> returnObject = null;
            DataTable dt = new DataTable();
            ListContainer oListContainer = new ListContainer();


            RiskCategorywiseSummaryDAL oDALObject = new RiskCategorywiseSummaryDAL(CurrUserObj);
            dt = oDALObject.GetDataForClientRiskCategorywiseSummary(vRiskCategorywiseSummarySC);
            returnObject = FillRiskCategorywiseSummary(dt);
            if(dt.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this Criteria.");

            // The list is passed to AddCollection as the single element of an object array, so on
            // an empty table that element is null.
            oListContainer.AddCollection(new Object[] { returnObject });

            if (oListContainer == null) return null;
            return BLLCompressor.Serialize<ListContainer>(ref oListContainer);
        }

        #region "Private Function"
        /// <summary>
        /// Reads the occupation type and record count, plus the LOWRISK, MEDIUMRISK, HIGHRISK and
        /// SPCATEGORY columns, into the C-prefixed properties as strings; the query must return
        /// those exact column names. Returns null for a zero-row table and one item per row
        /// otherwise.
        /// </summary>
        public static List<RiskCategorywiseSummarySC> FillRiskCategorywiseSummary(DataTable vDataTable)
        {
            List<RiskCategorywiseSummarySC> returnObject = new List<RiskCategorywiseSummarySC>();
            if (vDataTable.Rows.Count == 0) return null;

            returnObject = vDataTable.Rows.Cast<DataRow>().Select(dr => new RiskCategorywiseSummarySC
            {
                CCUSTOMEROCCUPATIONTYPE = BLLConverter.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                NRECS = BLLConverter.GetInt32(dr, "NRECS"),
                CLOWRISK = BLLConverter.GetString(dr, "LOWRISK"),
                CMEDIUMRISK = BLLConverter.GetString(dr, "MEDIUMRISK"),
                CHIGHRISK = BLLConverter.GetString(dr, "HIGHRISK"),
                CSPCATEGORY = BLLConverter.GetString(dr, "SPCATEGORY")
            }).ToList();

            return returnObject;

        }
        #endregion
    }
}
