/*
 * Reads and saves incremental charge slabs for a firm through IncrementalChargesDAL. Each read
 * method builds a DAL bound to the current user and passes it a callback that maps the returned
 * reader with one of the static Fill methods. It then serializes the resulting list. That list
 * stays null when the reader has no rows or the callback is not invoked, so callers must handle a
 * null payload. Saving converts the uploaded file name with UploadFileBLL.GenerateCSVFile and
 * returns the DAL's error text unchanged.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Masters;
using System.Data.Common;
using static DAL.DALBase;

namespace BLL.Masters
{
    public sealed class IncrementalChargesBLL
    {
        /// <summary>
        /// User context passed to every DAL instance this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public IncrementalChargesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Public service methods...

        /// <summary>
        /// Yields only the from and to dates of each charge period, with no fee code or slab
        /// values.
        /// </summary>
        public ServiceResponse GetAllIncrementalChargesDateRange(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            List<IncrementalChargesSC> mIncrementalChargesSCList = null;

            IncrementalChargesDAL mDAL = new IncrementalChargesDAL(CurrUserObj);
            mDAL.GetAllIncrementalChargesDateRange(vFirmNumber, vReader =>
            {
                mIncrementalChargesSCList = FillGetAllDateRange(vReader);
            });

            vServiceResponse = BLLCompressor.Serialize(ref mIncrementalChargesSCList);
            return vServiceResponse;
        }

        /// <summary>
        /// Works like the date-range read, but each row also carries its fee code, filled by
        /// FillInitialData.
        /// </summary>
        public ServiceResponse GetIncrementalChargesInitialData(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            List<IncrementalChargesSC> mIncrementalChargesSCList = null;

            IncrementalChargesDAL mDAL = new IncrementalChargesDAL(CurrUserObj);
            mDAL.GetIncrementalChargesInitialData(vFirmNumber, vReader =>
            {
                mIncrementalChargesSCList = FillInitialData(vReader);
            });

            vServiceResponse = BLLCompressor.Serialize(ref mIncrementalChargesSCList);
            return vServiceResponse;
        }

        /// <summary>
        /// Fetches the slab rows for one fee code within a date window. Each row holds a bill
        /// amount range, a rate, the fee code and a transaction number.
        /// </summary>
        public ServiceResponse GetIncrementalChargeData(int vFirmNumber, DateTime vDateFrom, DateTime vDateTo, int vFeesCode)
        {
            ServiceResponse vServiceResponse = null;
            List<IncrementalChargesSC> mIncrementalChargesList = null;

            IncrementalChargesDAL mDAL = new IncrementalChargesDAL(CurrUserObj);
            mDAL.GetIncrementalChargeData(vFirmNumber, vDateFrom, vDateTo, vFeesCode, vReader =>
            {
                mIncrementalChargesList = FillIncrementalChargeData(vReader);
            });

            vServiceResponse = BLLCompressor.Serialize(ref mIncrementalChargesList);
            return vServiceResponse;
        }

        public string SaveIncrementalChargeData(string vICFILENAME, string vICUACT, DateTime vFromDate, DateTime vToDate, int vFirmNumber)
        {
            string vErrorString = string.Empty;
            // The generated name, not the caller's, is what reaches the DAL along with the action
            // code, the date window and the firm.
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);
            IncrementalChargesDAL mDAL = new IncrementalChargesDAL(CurrUserObj);
            vErrorString = mDAL.SaveIncrementalChargeData(vICFILENAME, vICUACT, vFromDate, vToDate, vFirmNumber);
            return vErrorString;
        }

        #endregion Public service methods...

        #region Private Methods...

        /// <summary>
        /// Like the other Fill methods, this returns null rather than an empty list when there are
        /// no rows. It reads columns by name, so the query's column aliases must match these
        /// strings exactly.
        /// </summary>
        public static List<IncrementalChargesSC> FillGetAllDateRange(DbDataReader vDbDataReader)
        {
            List<IncrementalChargesSC> vFillGetAllDateRange = null;
            if (!vDbDataReader.HasRows) return null;
            vFillGetAllDateRange = vDbDataReader.Cast<DbDataRecord>().Select(dr => new IncrementalChargesSC
            {
                FromDate = ReaderHelper.GetDateTime(dr, "dfromdate"),
                ToDate = ReaderHelper.GetDateTime(dr, "dtodate"),
            }).ToList();
            return vFillGetAllDateRange;
        }
        
        /// <summary>
        /// Each row supplies nFeesCode alongside the period dates, so one fee code can appear once
        /// per period.
        /// </summary>
        public static List<IncrementalChargesSC> FillInitialData(DbDataReader vDbDataReader)
        {
            List<IncrementalChargesSC> vFillInitialData = null;
            if (!vDbDataReader.HasRows) return null;
            vFillInitialData = vDbDataReader.Cast<DbDataRecord>().Select(dr => new IncrementalChargesSC
            {
                FeesCode = ReaderHelper.GetInt32(dr, "nFeesCode"),
                FromDate = ReaderHelper.GetDateTime(dr, "dfromdate"),
                ToDate = ReaderHelper.GetDateTime(dr, "dtodate"),                
            }).ToList();
            return vFillInitialData;
        }
        
        public static List<IncrementalChargesSC> FillIncrementalChargeData(DbDataReader vDbDataReader)
        {
            List<IncrementalChargesSC> vFillIncrementalChargeData = null;
            if (!vDbDataReader.HasRows) return null;
            // Bill amount bounds are read as 64-bit values. The rate comes from the RateDebitTrans
            // column, and no other rate column is read.
            vFillIncrementalChargeData = vDbDataReader.Cast<DbDataRecord>().Select(dr => new IncrementalChargesSC
            {
                FromBillAmt = ReaderHelper.GetInt64(dr, "FromBillAmt"),
                ToBillAmt = ReaderHelper.GetInt64(dr, "ToBillAmt"),
                Rate = ReaderHelper.GetDouble(dr, "RateDebitTrans"),
                FeesCode = ReaderHelper.GetInt32(dr, "nFeesCode"),
                TransactionNo = ReaderHelper.GetInt32(dr, "nTransactionNo")
            }).ToList();
            return vFillIncrementalChargeData;
        }

        #endregion Private Methods...
    }
}
