/*
 * Produces the high-value transaction report. ReportHighValueTransactionDAL is queried with the
 * caller's parameters under the user given at construction. The resulting DataTable is mapped to
 * ReportHighValueSC objects, and the list is serialized through BLLCompressor inside a
 * ListContainer created with AllowIndexing set. Unlike the other report classes here, an empty
 * result makes the public method return null instead of a serialized response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;
using DAL.MISReport;
using DAL;
using BLL;

namespace BLL.MISReports
{
    public sealed class ReportHighValueTransactionBLL
    {
        #region Public Methods 

        #region Constructor Region


        /// <summary>
        /// User supplied at construction and handed to the DAL on each report call.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportHighValueTransactionBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObj = vCurrUserObject;
        }
        #endregion

        /// <summary>
        /// Emptiness is judged from the mapped list, not from the table. A null result from
        /// FillHighValueSC, whether from no table or no rows, sends the message and returns null,
        /// so callers must handle a null ServiceResponse.
        /// </summary>
        public ServiceResponse GetDataForHighValueTransactionReport(ReportHighValueParamSC vReportHighValueParamSC)
        {
            ListContainer vListContainer = new ListContainer() { AllowIndexing = true };
            ReportHighValueTransactionDAL mReportHighValueTransactionDAL = new ReportHighValueTransactionDAL(this.CurrUserObj);
            DataTable mDataTable = mReportHighValueTransactionDAL.GetDataForHighValueTransactionReport(vReportHighValueParamSC);
            List<ReportHighValueSC> mReportHighValueSClst = FillHighValueSC(mDataTable);
                       
            // The list is added before it is tested, but the container is only serialized on the
            // non-null branch.
            vListContainer.Add(mReportHighValueSClst);

            if (mReportHighValueSClst == null)
            {
                DALException.SendMessage("No Data found for this criteria.");
                return null;
            }
            else
                return BLLCompressor.Serialize(ref vListContainer);
        }

        #endregion
        #region Private Methods

        
        /// <summary>
        /// Convert datatable into list.
        /// high value transaction report
        /// //return : List<ReportHighValueSC>
        /// //input  : DataTable
        /// </summary>
        private List<ReportHighValueSC> FillHighValueSC(DataTable mDataTable)
        {
            List<ReportHighValueSC> mReportIMPEXPRecordsSClst = null;
            // Both a null table and a zero-row table give null, which is the signal the public
            // method tests for. A table with rows always gives a list with one entry per row.
            if ((mDataTable == null) || (mDataTable.Rows.Count == 0))
                return null;

            // Sixteen columns map one-to-one onto ReportHighValueSC. Quantity and value use the
            // nullable double reader, while the execution date uses the non-nullable DateTime
            // reader.
            mReportIMPEXPRecordsSClst = (from dr in mDataTable.Rows.Cast<DataRow>()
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
           
            return mReportIMPEXPRecordsSClst;
           
        }

        #endregion

    }


}
