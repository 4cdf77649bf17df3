/*
 * Lists high value transactions, with their maker, checker and status details, for the service
 * layer. The public method passes the caller's parameters to ReportHighValueTransactionDAL, maps
 * each row into a ReportHighValueSC through FillHighValueSC, adds the list to an indexed
 * ListContainer and serializes it. When the mapped list is null it sends the "No Data found"
 * message and returns null instead of serializing.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Model.Authentication;
using Model.MISReports;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class ReportHighValueTransactionBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public ReportHighValueTransactionBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region Get
        /// <summary>
        /// This method will return the high value transactions
        /// </summary>
        /// <param name="vReportHighValueParamSC"></param>
        /// <returns>Data in a serialized Format</returns>
        public ServiceResponse GetDataForHighValueTransactionReport(ReportHighValueParamSC vReportHighValueParamSC)
        {
            // AllowIndexing is set to true on this container, which no other report in this group
            // does.
            ListContainer mListContainer = new ListContainer { AllowIndexing = true };
            ReportHighValueTransactionDAL mrvReportHighValueTransactionDAL = new ReportHighValueTransactionDAL(CurrUserObj);

            DataTable mDataTable = mrvReportHighValueTransactionDAL.GetDataForHighValueTransactionReport(vReportHighValueParamSC);
            List<ReportHighValueSC> mReportHighValueSC = FillHighValueSC(mDataTable);
            mListContainer.Add(mReportHighValueSC);

            // A null list covers both a null table and an empty one, because FillHighValueSC
            // returns null for both; after the message the method returns null, so nothing is
            // serialized.
            if (mReportHighValueSC == null)
            {
                DALException.SendMessage("No Data found for this criteria.");
                return null;
            }
            return BLLCompressor.Serialize(ref mListContainer);
            
        }

        #endregion
        #region FillList

        private List<ReportHighValueSC> FillHighValueSC(DataTable mDataTable)
        {
            List<ReportHighValueSC> mlist = null;
            // Null and empty tables are both handled here, so this mapper never reads Rows from a
            // missing table.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
                         select new ReportHighValueSC()
                         {
                             CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                             CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),
                             CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO"),
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                             DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                             CCOMPANYNAME = BLLConverter.GetString(dr, "CCOMPANYNAME"),
                             NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                             NVALUE = BLLConverter.GetNullableDouble(dr, "NVALUE"),
                             CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                             CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                             CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                             CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                             CTRANREASON = BLLConverter.GetString(dr, "CTRANREASON"),
                             CREMARKS = BLLConverter.GetString(dr, "CREMARKS")
                         }).ToList();


                return mlist;
            }
        }

       
        #endregion


    }
}
