/*
 * Serves charge-master reports. GetSingleChargeList reads a DbDataReader through a callback and
 * returns a compressed list of charge codes and names for one firm. GetChargeMasterDataPrint
 * deserializes the request, fetches a DataTable and maps full charge details such as amounts,
 * limits and date ranges into a serialized ListContainer. GetChargeMasterReportData returns the
 * same DAL table unmapped for callers that need raw rows. The two public static Fill methods do
 * the row mapping and can be called from outside this class.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using DAL.Reports;
using System.Data;
using DAL;

namespace BLL.Reports.Main_Reports
{
    public sealed class ReportChargeMasterBLL
    {
        private static long result = 0;
        private static string OldName = string.Empty;

        #region Constructor
        public ReportChargeMasterBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }
        #endregion

        #region private properties
        /// <summary>
        /// The user context given to every ReportChargeMasterDAL created in this class.
        /// </summary>
        private UserSC CurrUserObject { get; set; }
        #endregion

        #region public methods
        /// <summary>
        /// The DAL calls the lambda with an open reader, and the list is built inside that
        /// callback. If the callback is never run, or the reader has no rows, the list stays null
        /// and the method returns null instead of a response. Unlike the other methods, the list is
        /// serialized directly, not wrapped in a ListContainer.
        /// </summary>
        public ServiceResponse GetSingleChargeList(RChargeMasterSC vRChargeMasterSC)
        {
            List<SingleChargeMasterSC> mSingleChargeMasterSC = null;
            ReportChargeMasterDAL mReportChargeMasterDAL = null;

            mReportChargeMasterDAL = new ReportChargeMasterDAL(CurrUserObject);
            mReportChargeMasterDAL.GetSingleChargeList(vRChargeMasterSC, (mReader) =>
            {
                mSingleChargeMasterSC = FillSingleChargeMasterSC(mReader, vRChargeMasterSC);
            });

            if (mSingleChargeMasterSC != null)
                return BLLCompressor.Serialize(ref mSingleChargeMasterSC);
            else
                return null;
        }

        public ServiceResponse GetChargeMasterDataPrint(ServiceRequest vServiceRequest)
        {
            // The request payload is unpacked into the search criteria before any DAL call is
            // made.
            RChargeMasterSC mChargeMasterSC = BLLCompressor.DeSerialize<RChargeMasterSC>(vServiceRequest);

            List<ReportChargeMasterSC> mReportChargeMasterSC = null;
            DataTable mDataTable = new DataTable();
            ListContainer mListContainer = new ListContainer();
            ReportChargeMasterDAL mReportChargeMasterDAL = new ReportChargeMasterDAL(CurrUserObject);

            mDataTable = mReportChargeMasterDAL.GetData(mChargeMasterSC);

            // The rows are mapped before the row-count check. An empty table maps to an empty
            // list, and the "No Data found" message is sent afterwards.
            mReportChargeMasterSC = FillReportChargeMasterSC(mDataTable);

            if (mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            mListContainer.AddCollection(mReportChargeMasterSC);

            if (mListContainer == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref mListContainer);
            }
        }
        #endregion

        /// <summary>
        /// Returns the DAL table exactly as fetched, with no mapping and no empty-data message.
        /// </summary>
        public DataTable GetChargeMasterReportData(RChargeMasterSC vRChargeMasterSC)
        {
            DataTable mDataTable = null;
            ReportChargeMasterDAL mReportChargeMasterDAL = new ReportChargeMasterDAL(CurrUserObject);

            mDataTable = mReportChargeMasterDAL.GetData(vRChargeMasterSC);

            return mDataTable;

        }

        /// <summary>
        /// Builds one SingleChargeMasterSC per reader record from "cFeesmaincode" and
        /// "cFeesDescription". It copies NFIRMNUMBER from the request, because the reader does not
        /// supply it. ToList reads every record right away, while the reader is still available
        /// inside the DAL's callback. A reader with no rows returns null.
        /// </summary>
        public static List<SingleChargeMasterSC> FillSingleChargeMasterSC(System.Data.Common.DbDataReader vDbDataReader, RChargeMasterSC vRChargeMasterSC)
        {
            List<SingleChargeMasterSC> mSingleChargeMasterSC = null;

            if (!vDbDataReader.HasRows) return null;

            mSingleChargeMasterSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new SingleChargeMasterSC
            {
                CCHARGECODE = ReaderHelper.GetString(dr, "cFeesmaincode"),
                CCHARGENAME = ReaderHelper.GetString(dr, "cFeesDescription"),
                NFIRMNUMBER = vRChargeMasterSC.NFIRMNUMBER
            }).ToList();

            return mSingleChargeMasterSC;
        }

        /// <summary>
        /// Maps each table row to a full charge definition, including fixed amount, minimum,
        /// maximum, percentage and per-certificate values. The from and to dates are read as
        /// nullable, so blank dates stay null. Unlike FillSingleChargeMasterSC, this returns an
        /// empty list (not null) when the table has no rows.
        /// </summary>
        public static List<ReportChargeMasterSC> FillReportChargeMasterSC(DataTable vDataTable)
        {
            List<ReportChargeMasterSC> mReportChargeMasterSC = new List<ReportChargeMasterSC>();

            mReportChargeMasterSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportChargeMasterSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "nFirmnumber"),
                CFEESMAINCODE = BLLConverter.GetString(dr, "cFeesmaincode"),
                CFEESDESCRIPTION = BLLConverter.GetString(dr, "cFeesDescription"),
                CDPFEES = BLLConverter.GetString(dr, "cDpFees"),
                NCHARGEFIXED = BLLConverter.GetDouble(dr, "nFixedamount"),
                NCHARGEMINIMUM = BLLConverter.GetDouble(dr, "nMinimum"),
                NCHARGEMAXIMUM = BLLConverter.GetDouble(dr, "nMaximum"),
                NCHARGEPERCENTAGE = BLLConverter.GetDouble(dr, "nPercentage"),
                NCHARGEPERCERTIFICATE = BLLConverter.GetDouble(dr, "nPercertificate"),
                DFROMDATE = BLLConverter.GetNullableDateTime(dr, "dfromdate"),
                DTODATE = BLLConverter.GetNullableDateTime(dr, "dtodate")
            }).ToList();

            return mReportChargeMasterSC;
        }

    }
}
