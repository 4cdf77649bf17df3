/*
 * Fetches financial transaction status rows for the criteria in an LDFinancialTranStatusReportSC
 * and returns them compressed. Unlike the reader-based classes here, the DAL returns a whole
 * DataTable, which is mapped row by row to report objects. When the table has no rows, the method
 * returns null instead of a serialized container.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using BLL.Utilities;
using Model.Authentication;
using Model.Utilities;
using DAL.Utilities;
using DAL.DALBase;
using DAL;
using System.Data;
using BelmeRa.DAL.Utilities;


namespace BLL.Utilities
{
    public sealed class LDFinancialTranStatusReportBLL
    {
        #region Properties

        /// <summary>
        /// The user context passed to the DAL constructor on every request.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public LDFinancialTranStatusReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse GetDataForLdFinancialTranData(LDFinancialTranStatusReportSC vReportData)
        {
            ServiceResponse LdMasterData = null;
            ListContainer LdMasterDataList = null;

            LdMasterDataList = new ListContainer();

            List<LDFinancialTranStatusReportSC> LDFinancialTranStatusData = null;
            BelmeRa.DAL.Utilities.LDFinancialTranStatusReportDAL objLocLDFinancialTranStatus = null;
            DataTable LDFinancialTranStatus = null;
            objLocLDFinancialTranStatus = new BelmeRa.DAL.Utilities.LDFinancialTranStatusReportDAL(CurrUserObj);
            // The same SC type acts as both the query criteria sent to the DAL and the row type
            // mapped back from the result.
            LDFinancialTranStatus = objLocLDFinancialTranStatus.GetDataForLdFinancialTranData(vReportData);
            LDFinancialTranStatusData = FillFinancialTranStatus(LDFinancialTranStatus);
            // With no rows there is no ServiceResponse at all: null comes back rather than a
            // container holding a null list.
            if (LDFinancialTranStatusData != null)
            {
                LdMasterDataList.AddCollection(new object[] { LDFinancialTranStatusData });
                LdMasterData = BLLCompressor.Serialize<ListContainer>(ref LdMasterDataList);
            }
            else
                return null;
            return LdMasterData;
        }

        /// <summary>
        /// Expects a non-null table, since Rows is read before any check. An empty table gives
        /// null.
        /// </summary>
        List<LDFinancialTranStatusReportSC> FillFinancialTranStatus(DataTable mDataTable)
        {
            List<LDFinancialTranStatusReportSC> RecList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            RecList = (from dr in mDataTable.Rows.Cast<DataRow>()
                       select new LDFinancialTranStatusReportSC
                  {
                      // Each row gives the firm, client BO ID and name, the from and to dates, and
                      // the status with its remarks.
                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                      DFROMDATE = BLLConverter.GetDateTime(dr, "DFROMDATE"),
                      DTODATE = BLLConverter.GetDateTime(dr, "DTODATE"),
                      CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                      CSTATUS = BLLConverter.GetString(dr, "CSTATUS")
                  }).ToList();

            return RecList;
        }
    }
}
