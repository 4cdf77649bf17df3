/*
 * Reads and saves incremental charge slabs through IncrementalChargesDAL. There are three reads:
 * the date ranges that exist for a firm, the initial list of fee code and date-range pairs, and
 * the slab rows for one firm, date range and fee code. Each read gets a reader from the DAL
 * through a callback, maps it with the matching Fill method and serializes the list directly,
 * without a ListContainer. A save turns the uploaded file name through
 * UploadFileBLL.GenerateCSVFile and passes it with the action code, dates and firm to the DAL,
 * which returns a message.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Authentication;
using Model.Masters;

namespace BLL.Masters
{
    /// <summary>
    /// The Class IncrementalChargesBLL.
    /// </summary>
    public sealed class IncrementalChargesBLL
    {
        #region ClassInitilization

        /// <summary>
        /// Gets or sets the curr user obj.
        /// </summary>
        /// <value>The curr user obj.</value>
        UserSC CurrUserObj { get; set; } // Current User

        /// <summary>
        /// Initializes a new instance of the <see cref="IncrementalChargesBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user obj.</param>
        public IncrementalChargesBLL(UserSC vCurrUserObj)
        {
            // Every method builds a new DAL object from this user instead of keeping one DAL
            // object across calls.
            CurrUserObj = vCurrUserObj;
        }

        #endregion ClassInitilization

        #region Event Region

        /// <summary>
        /// Gets all incremental charges based on date range.
        /// </summary>
        /// <param name="vFirmNumber">The firm number.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetAllIncrementalChargesDateRange(int vFirmNumber)
        {
            // The response stays null only if serialization returns null. The list itself may
            // still be null when it is serialized.
            ServiceResponse vServiceResponse = null;
            List<IncrementalChargesSC> vIncrementalChargesSCList = null;
            IncrementalChargesDAL vDAL = new IncrementalChargesDAL(CurrUserObj);
            vDAL.GetAllIncrementalChargesDateRange(vFirmNumber,
                (vReader) =>
               {
                   // Only the date columns are read here, so the list gives the distinct periods
                   // without any fee codes or slab values.
                   vIncrementalChargesSCList = FillGetAllDateRange(vReader);
               });
            // The list is serialized directly rather than through a ListContainer, so the client
            // receives a bare list or null with no message attached.
            vServiceResponse = BLLCompressor.Serialize(ref vIncrementalChargesSCList);
            return vServiceResponse;
        }

        /// <summary>
        /// Gets the incremental charges initial data.
        /// </summary>
        /// <param name="vFirmNumber">The firm number.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetIncrementalChargesInitialData(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            List<IncrementalChargesSC> vIncrementalChargesSCList = null;
            IncrementalChargesDAL vDAL = new IncrementalChargesDAL(CurrUserObj);
            vDAL.GetIncrementalChargesInitialData(vFirmNumber,
                (vReader) =>
                {
                    // Each row pairs a fee code with its date range, for example fee code 12 with
                    // a period, so the caller can offer those pairs for selection before asking
                    // for slab details.
                    vIncrementalChargesSCList = FillInitialData(vReader);
                });
            vServiceResponse = BLLCompressor.Serialize(ref vIncrementalChargesSCList);
            return vServiceResponse;
        }

        /// <summary>
        /// Gets the incremental charge data.
        /// </summary>
        /// <param name="vFirmNumber">The firm number.</param>
        /// <param name="vDateFrom">The date from.</param>
        /// <param name="vDateTo">The date to.</param>
        /// <param name="vFeesCode">The fees code.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetIncrementalChargeData(int vFirmNumber, DateTime vDateFrom, DateTime vDateTo, int vFeesCode)
        {
            ServiceResponse vServiceResponse = null;
            List<IncrementalChargesSC> vIncrementalChargesList = null;
            IncrementalChargesDAL vDAL = new IncrementalChargesDAL(CurrUserObj);
            // All four values are passed to the DAL as they are, and no check is made that
            // vDateFrom is earlier than vDateTo.
            vDAL.GetIncrementalChargeData(vFirmNumber, vDateFrom, vDateTo, vFeesCode,
                (vReader) =>
                {
                    vIncrementalChargesList = FillIncrementalChargeData(vReader);
                });
            // An empty result serializes a null list, the same as in the other reads.
            vServiceResponse = BLLCompressor.Serialize(ref vIncrementalChargesList);
            return vServiceResponse;
        }

        /// <summary>
        /// Saves the incremental charge data.
        /// </summary>
        /// <param name="vICFILENAME">The IC FILENAME.</param>
        /// <param name="vICUACT">The IC UACT.</param>
        /// <param name="vFromDate">From date.</param>
        /// <param name="vToDate">To date.</param>
        /// <param name="vFirmNumber">The firm number.</param>
        /// <returns>System.String.</returns>
        public string SaveIncrementalChargeData(string vICFILENAME, string vICUACT, DateTime vFromDate, DateTime vToDate, int vFirmNumber)
        {
            string vMessage = string.Empty;
            // Only the transformed name returned by GenerateCSVFile reaches the DAL. The original
            // upload name is not passed on.
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);
            IncrementalChargesDAL vIncrementalChargesDAL = new IncrementalChargesDAL(CurrUserObj);
            // The DAL's message is returned as it is, so success or failure can only be read from
            // this string.
            vMessage = vIncrementalChargesDAL.SaveIncrementalChargeData(vICFILENAME, vICUACT, vFromDate, vToDate, vFirmNumber);
            return vMessage;
        }

        #endregion Event Region
        #region Fill Method

        /// <summary>
        /// Fills all dates GetAll.
        /// </summary>
        /// <param name="vDbDataReader">The DB data reader.</param>
        /// <returns>List&lt;IncrementalChargesSC&gt;.</returns>
        public static List<IncrementalChargesSC> FillGetAllDateRange(DbDataReader vDbDataReader)
        {
            List<IncrementalChargesSC> vIncrementalChargesSC = null;
            // A result with no rows gives null rather than an empty list, and every Fill method
            // here follows the same rule.
            if (!vDbDataReader.HasRows) return null;

            // Only FromDate and ToDate are set, so every other property keeps its default value.
            vIncrementalChargesSC = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                     select new IncrementalChargesSC
                                     {
                                         // Column names here are lower case, and each one has to
                                         // match the DAL's result set.
                                         FromDate = ReaderHelper.GetDateTime(dr, "dfromdate"),
                                         ToDate = ReaderHelper.GetDateTime(dr, "dtodate")
                                     }).ToList();
            return vIncrementalChargesSC;
        }

        /// <summary>
        /// Fills the initial data.
        /// </summary>
        /// <param name="vDbDataReader">The DB data reader.</param>
        /// <returns>List&lt;IncrementalChargesSC&gt;.</returns>
        public static List<IncrementalChargesSC> FillInitialData(DbDataReader vDbDataReader)
        {
            List<IncrementalChargesSC> vIncrementalChargesSC = null;
            if (!vDbDataReader.HasRows) return null;

            vIncrementalChargesSC = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                     select new IncrementalChargesSC
                                     {
                                         // FeesCode is read as Int32 here and also in
                                         // FillIncrementalChargeData, so both reads expect the
                                         // same column type.
                                         FeesCode = ReaderHelper.GetInt32(dr, "nFeesCode"),
                                         FromDate = ReaderHelper.GetDateTime(dr, "dfromdate"),
                                         ToDate = ReaderHelper.GetDateTime(dr, "dtodate")
                                     }).ToList();
            return vIncrementalChargesSC;
        }

        /// <summary>
        /// Fills the incremental charge data.
        /// </summary>
        /// <param name="vDbDataReader">The DB data reader.</param>
        /// <returns>List&lt;IncrementalChargesSC&gt;.</returns>
        public static List<IncrementalChargesSC> FillIncrementalChargeData(DbDataReader vDbDataReader)
        {
            List<IncrementalChargesSC> vIncrementalChargesSC = null;
            // No rows gives null, which the caller serializes unchanged.
            if (!vDbDataReader.HasRows) return null;

            vIncrementalChargesSC = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                     select new IncrementalChargesSC
                                     {
                                         // A row with FromBillAmt 0, ToBillAmt 5000,
                                         // RateDebitTrans 2.5, nFeesCode 12 and nTransactionNo 1
                                         // becomes an object with those same values. The bill
                                         // amounts are read as Int64 and the rate as a double.
                                         FromBillAmt = ReaderHelper.GetInt64(dr, "FromBillAmt"),
                                         ToBillAmt = ReaderHelper.GetInt64(dr, "ToBillAmt"),
                                         Rate = ReaderHelper.GetDouble(dr, "RateDebitTrans"),
                                         FeesCode = ReaderHelper.GetInt32(dr, "nFeesCode"),
                                         TransactionNo = ReaderHelper.GetInt32(dr, "nTransactionNo")
                                     }).ToList();
            // Rows keep the order in which the DAL returned them, because no sorting is done here.
            return vIncrementalChargesSC;

        }

        #endregion Fill Methods
    }
}
