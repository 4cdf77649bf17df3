/*
 * Loads, lists and saves holding-value based AMC fee slabs for a firm. The save path converts the
 * uploaded file into a CSV through UploadFileBLL and hands the resulting name to SpecificFeesDAL.
 * The two read paths pass the DAL a callback that maps the open reader into a model list with a
 * static Fill method. They then compress that list with BLLCompressor into a ServiceResponse. The
 * user given to the constructor is forwarded to every DAL object created here.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using _dal = DAL.Masters;

namespace BLL.Masters
{
    public sealed class SpecificAMCBLL
    {
        /// <summary>
        /// User context forwarded to each DAL object this class creates; set once in the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public SpecificAMCBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public String SaveSpecificAMCFeesDetails(int vFirmnumber
              , String vICIMPORTFILENAME, String vUact)
        {
            String _result = String.Empty;
            // The DAL receives the name returned by GenerateCSVFile, not the caller's original
            // file name.
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            _result = new SpecificFeesDAL(CurrUserObj).SaveSpecificFeeAMCChargeDetails(vFirmnumber, vICIMPORTFILENAME, vUact);
            return _result;
        }

        public ServiceResponse GetSpecificAMCFeesDetails(int vFirmNumber, String vFeesMainCode, int lnFeesCode)
        {
            ServiceResponse _response = null;
            List<SpecificAMCChargesSC> mSpecificAMCChargesSC = null;
            SpecificFeesDAL _dal = new SpecificFeesDAL(CurrUserObj);
            // The list is assigned only inside the callback. With no rows the mapper returns null,
            // and that null is serialized because this method has no empty-result check, unlike
            // ViewSpecificAMCFeeData.
            _dal.GetSpecificAMCFeeDetails(vFirmNumber, vFeesMainCode
            , vReader =>
            {
                mSpecificAMCChargesSC = FillSpecificAMCFeeDetails(vReader);
            });

            _response = BLLCompressor.Serialize(ref mSpecificAMCChargesSC);
            return _response;
        }

        public ServiceResponse ViewSpecificAMCFeeData(int vFirmNumber)
        {
            ServiceResponse _response = null;
            List<SpecificAMCFeeDetailsSC> mlistSpecificFeeDetails = null;
            SpecificFeesDAL _dal = new SpecificFeesDAL(CurrUserObj);
            _dal.ViewSpecificAMCFeeData(vFirmNumber
            , vReader =>
            {
                mlistSpecificFeeDetails = FillSpecificMACFeeDataDetails(vReader);
            });
            // A null or empty list is passed to DALException.SendMessage with "No Data Found"
            // before serialization is reached.
            if (mlistSpecificFeeDetails == null || mlistSpecificFeeDetails.Count == 0) DALException.SendMessage("No Data Found");

            _response = BLLCompressor.Serialize(ref mlistSpecificFeeDetails);
            return _response;
        }

        public static List<SpecificAMCChargesSC> FillSpecificAMCFeeDetails(DbDataReader vDbDataReader)
        {
            String[] mColumn;
            List<SpecificAMCChargesSC> _result = null;
            // Returns null rather than an empty list when there are no rows, which is why callers
            // test for null as well as Count == 0.
            if (!vDbDataReader.HasRows) return null;

            mColumn = vDbDataReader.GetColumnNames();
            // The LINQ query is lazy, and ToList reads the forward-only reader once, row by row,
            // into the list.
            _result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new SpecificAMCChargesSC
                       {
                           // Hold values and the fixed amount are read as plain doubles. Minimum,
                           // maximum and percentage go through TryGetNullableDouble with the
                           // reader's column names and so yield nullable values.
                           nFromHoldValue = dr.GetDouble("nFromHoldValue"),
                           nToHoldValue = dr.GetDouble("nToHoldValue"),
                           nFixed = dr.GetDouble("NFIXAMOUNT"),
                           nMinimum = dr.TryGetNullableDouble("NMINIMUM", mColumn),
                           nMaximum = dr.TryGetNullableDouble("NMAXIMUM", mColumn),
                           nPercent = dr.TryGetNullableDouble("NPERCENTAGE", mColumn),
                           dFromDate = dr.GetDateTime("DFROMDATE"),
                           dToDate = dr.GetDateTime("DTODATE"),
                         }).ToList();
            return _result;
        }

        /// <summary>
        /// Unlike the fee-detail reader, every numeric column here is read as non-nullable, under
        /// the names the overview query gives them (NMINHOLDVALUE, NMAXHOLDVALUE, NFIXAMOUNT).
        /// </summary>
        public static List<SpecificAMCFeeDetailsSC> FillSpecificMACFeeDataDetails(DbDataReader vDbDataReader)
        {
            List<SpecificAMCFeeDetailsSC> _result = null;
            if (!vDbDataReader.HasRows) return null;

            String[] mColumn = vDbDataReader.GetColumnNames();
            _result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new SpecificAMCFeeDetailsSC
                       {
                           NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                           NDPID = dr.GetInt64("NDPID"),
                           CFEESMAINCODE = dr.GetString("CFEESMAINCODE"),
                           CFEESDESCRIPTION = dr.GetString("CFEESDESCRIPTION"),
                           CNEWFEESDESCRIPTION = dr.GetString("CNEWFEESDESCRIPTION"),
                           nFromHoldValue = dr.GetDouble("NMINHOLDVALUE"),
                           nToHoldValue = dr.GetDouble("NMAXHOLDVALUE"),
                           nFixed = dr.GetDouble("NFIXAMOUNT"),
                           NMINIMUM = dr.GetDouble("NMINIMUM"),
                           NMAXIMUM = dr.GetDouble("NMAXIMUM"),
                           NPERCENTAGE = dr.GetDouble("NPERCENTAGE"),
                           DFROMDATE = dr.GetDateTime("DFROMDATE"),
                           DTODATE = dr.GetDateTime("DTODATE"),
                           NFEESCODE = dr.GetInt32("NFEESCODE"),


                       }).ToList();
            return _result;
        }


    }
}
