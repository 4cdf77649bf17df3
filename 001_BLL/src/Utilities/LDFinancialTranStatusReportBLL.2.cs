/*
 * Loads LD financial transaction status rows for a report filter as a DataTable from
 * LDFinancialTranStatusReportDAL. Each row becomes an LDFinancialTranStatusReportSC, and the list
 * is serialized into a ServiceResponse. When no rows come back, the method returns null instead of
 * a response carrying an empty container. The other classes in this folder do the opposite.
 */
using BelmeRa.DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.Utilities
{
    public sealed class LDFinancialTranStatusReportBLL
    {

        UserSC CurrUserObj { get; set; }

        public LDFinancialTranStatusReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDataForLdFinancialTranData(LDFinancialTranStatusReportSC vReportData)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<LDFinancialTranStatusReportSC> mLDFinancialTranStatusReport = null;
            LDFinancialTranStatusReportDAL mLdFinancialTranStatusReportDal = new LDFinancialTranStatusReportDAL(CurrUserObj);
            // The whole filter object goes to the DAL as given; nothing in it is checked or
            // changed here.
            DataTable mDataTable = mLdFinancialTranStatusReportDal.GetDataForLdFinancialTranData(vReportData);
            mLDFinancialTranStatusReport = FillFinancialTranStatus(mDataTable);
            // A null list means the table had no rows. The caller then gets null instead of a
            // serialized container, so it must test for null before using the result.
            if (mLDFinancialTranStatusReport != null)
            {
                mListContainer.AddCollection(mLDFinancialTranStatusReport);
                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            }
            else

                return null;
            return mServiceResponse;
        }

        private List<LDFinancialTranStatusReportSC> FillFinancialTranStatus(DataTable mDataTable)
        {

            List<LDFinancialTranStatusReportSC> mlistRestrictInward = null;
            // A table with zero rows gives null, and GetDataForLdFinancialTranData reads that null
            // as having no data.
            if (mDataTable.Rows.Count == 0)
                return null;

            mlistRestrictInward = (from DataRow dr in mDataTable.Rows
                                   select new LDFinancialTranStatusReportSC

                                   {

                                       // Each value is read by its upper-case column name with a
                                       // typed BLLConverter getter: NFIRMNUMBER as an Int32,
                                       // DENTRYDATE as a DateTime and the rest as strings.
                                       NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                       DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                       CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                       CSTATUS = BLLConverter.GetString(dr, "CSTATUS")

                                   }).ToList();
            return mlistRestrictInward;

        }

    }
}
