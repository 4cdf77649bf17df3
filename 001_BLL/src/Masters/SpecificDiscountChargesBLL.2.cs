/*
 * Saves and reads client-specific and exchange-specific discount charges for a firm. Each save
 * first turns the uploaded file into a CSV via UploadFileBLL.GenerateCSVFile, passes that name to
 * a DAL save method and returns the DAL's result string. Each read builds a DAL with the current
 * user and passes it a callback that maps the reader with a static Fill method. It then compresses
 * the resulting list with BLLCompressor into a ServiceResponse. Option strings ("Client Spec
 * Charges", "EXCH", "CM", "DP") choose both the DAL query argument and the mapping, and an
 * unmatched option ends in a null response.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using _dal = DAL.Masters;


namespace BLL.Masters
{
    public sealed class SpecificDiscountChargesBLL
    {
        /// <summary>
        /// User context passed to every DAL object built by this class.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public SpecificDiscountChargesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public String SaveSpecificFeesDetails(FeeChargesMstSC vClientFeeSC
              , String vICIMPORTFILENAME, String vUact)
        {
            String _result = String.Empty;
            // The file name is replaced by the generated CSV name before
            // FeeChargesDAL.SaveClientFeeDetailsList receives it.
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            _result = new FeeChargesDAL(CurrUserObj).SaveClientFeeDetailsList(vClientFeeSC, vICIMPORTFILENAME, vUact);
            return _result;
        }

        public String SaveSpecificDiscountCMChargeDetails(SpecificCMChargesSC vSpecificCMChargesSC
              , String vICIMPORTFILENAME, String vUact, int vNFirmNumber)
        {
            String _result = String.Empty;
            // Same CSV conversion step, here feeding SpecificDiscountChargesDAL together with the
            // firm number.
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            _result = new SpecificDiscountChargesDAL(CurrUserObj).SaveSpecificDiscountCMChargeDetails(vSpecificCMChargesSC, vICIMPORTFILENAME, vUact, vNFirmNumber);
            return _result;
        }

        public ServiceResponse GetSpecificDiscountDetails(int vFirmNumber, String vFeesMainCode, String lcOption, int lnFeesCode)
        {
            ServiceResponse _response = null;
            // Only the two listed options produce a response, and any other lcOption leaves
            // _response null. Both branches make the same DAL call and differ only in the option
            // string passed through to the DAL and the mapper.
            switch (lcOption)
            {
                case "Client Spec Charges":
                    List<SpecificCMChargesSC> mSpecificCMCharges = null;
                    SpecificDiscountChargesDAL _dal = new SpecificDiscountChargesDAL(CurrUserObj);
                    _dal.GetSpecificDiscountDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode,
                    vReader =>
                    {
                        mSpecificCMCharges = FillSpecificDiscountDetails(lcOption, vReader);
                    });
                    // There is no empty check here, so with no rows the list stays null and null
                    // is serialized.
                    _response = BLLCompressor.Serialize(ref mSpecificCMCharges);
                    break;
                // FillSpecificDiscountDetails maps the "EXCH" rows keyed by CEXCHID.
                case "EXCH":
                    List<SpecificCMChargesSC> _mSpecificCMCharges = null;
                    SpecificDiscountChargesDAL dal = new SpecificDiscountChargesDAL(CurrUserObj);
                    dal.GetSpecificDiscountDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode,
                    vReader =>
                    {
                        _mSpecificCMCharges = FillSpecificDiscountDetails(lcOption, vReader);
                    });

                    _response = BLLCompressor.Serialize(ref _mSpecificCMCharges);
                    break;
            }
            return _response;
        }

        public ServiceResponse GetSingleCMChargeList(int vFeeCode, String vOptionType)
        {
            ServiceResponse _response = null;
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            List<SpecificChargesDPListSC> mSpecificChargesDPListSC = null;
            SpecificDiscountChargesDAL _dal = new SpecificDiscountChargesDAL(CurrUserObj);
            String lcType = GetTypeByFeeCode(vFeeCode, vOptionType);
            // vOptionType selects both the query and the row type: "CM" yields CM id/name pairs
            // and "DP" yields DP id/name pairs. Any other value skips the query and returns a null
            // response.
            if (vOptionType == "CM")
            {
                _dal.GetSingleCMChargeList(vFeeCode, vOptionType
                 , vReader =>
                 {
                     // Mapping uses SpecificFeesBLL.FillSingleCMChargeList, not the method of the
                     // same name declared in this class.
                     mSpecificCMChargesSCList = SpecificFeesBLL.FillSingleCMChargeList(vReader);
                 });
                if (mSpecificCMChargesSCList == null || mSpecificCMChargesSCList.Count == 0) DALException.SendMessage("No Data Found");

                _response = BLLCompressor.Serialize(ref mSpecificCMChargesSCList);
            }
            else if (vOptionType == "DP")
            {
                _dal.GetSingleCMChargeList(vFeeCode, vOptionType
                 , vReader =>
                 {
                     // Likewise mapped by SpecificFeesBLL.FillSingleDPChargeList rather than this
                     // class's copy.
                     mSpecificChargesDPListSC = SpecificFeesBLL.FillSingleDPChargeList(vReader);
                 });
                if (mSpecificChargesDPListSC == null || mSpecificChargesDPListSC.Count == 0) DALException.SendMessage("No Data Found");
                _response = BLLCompressor.Serialize(ref mSpecificChargesDPListSC);
            }

            return _response;
        }

        public ServiceResponse ViewSpecificDiscountData(int vFirmNumber)
        {
            ServiceResponse _response = null;
            List<SpecificFeeDetailsSC> mlistSpecificFeeDetails = null;
            SpecificDiscountChargesDAL _dal = new SpecificDiscountChargesDAL(CurrUserObj);
            _dal.ViewSpecificDiscountData(vFirmNumber
            , vReader =>
            {
                mlistSpecificFeeDetails = FillSpecificDiscountDataDetails(vReader);
            });
            // A null or empty result sends "No Data Found" through DALException.SendMessage before
            // serialization.
            if (mlistSpecificFeeDetails == null || mlistSpecificFeeDetails.Count == 0) DALException.SendMessage("No Data Found");

            _response = BLLCompressor.Serialize(ref mlistSpecificFeeDetails);
            return _response;
        }
        /// <summary>
        /// Returns null for empty input and also for any option other than "Client Spec Charges" and
        /// "EXCH", even when rows exist.
        /// </summary>
        public static List<SpecificCMChargesSC> FillSpecificDiscountDetails(String vlcOption, DbDataReader vDbDataReader)
        {
            String[] mColumn;
            List<SpecificCMChargesSC> _result = null;
            // No rows gives null, so callers cannot tell "no data" from an unsupported option by
            // the return value alone.
            if (!vDbDataReader.HasRows) return null;

            mColumn = vDbDataReader.GetColumnNames();
            if (vlcOption == "Client Spec Charges" || vlcOption == "EXCH")
            {
                _result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                           select new SpecificCMChargesSC
                           {
                               // CTYPE shortens the row's COPTION code through GetType, for
                               // example "BOID" becomes "BO". CNAME comes from CBONAME for both
                               // options.
                               CTYPE = GetType(dr.GetString("COPTION")),
                               CID = dr.GetString(vlcOption == "EXCH" ? "CEXCHID" : "CBOID"),
                               CNAME = dr.GetString("CBONAME"),
                               nFixed = dr.GetDouble("NFIXED"),
                               nMinimum = dr.TryGetNullableDouble("NMINIMUM", mColumn),
                               nMaximum = dr.TryGetNullableDouble("NMAXIMUM", mColumn),
                               nPercent = dr.TryGetNullableDouble("NPERCENT", mColumn),
                               dFromDate = dr.GetDateTime("DFROMDATE"),
                               dToDate = dr.GetDateTime("DTODATE"),

                           }).ToList();
            }

            return _result;
        }

        public static List<SpecificChargesDPListSC> FillSingleDPChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesDPListSC> _result = null;
            // Null, not an empty list, when there are no rows; only the id and name columns are
            // mapped.
            if (!vDbDataReader.HasRows) return null;

            String[] mColumn = vDbDataReader.GetColumnNames();
            _result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new SpecificChargesDPListSC
                       {
                           CDPID = dr.GetString("CDPID"),
                           CDPNAME = dr.GetString("CDPNAME"),
                       }).ToList();
            return _result;
        }
        public static List<SpecificChargesCMListSC> FillSingleCMChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesCMListSC> _result = null;
            // Same pattern as the DP list: null for no rows, otherwise one id/name pair per row.
            if (!vDbDataReader.HasRows) return null;

            String[] mColumn = vDbDataReader.GetColumnNames();
            _result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new SpecificChargesCMListSC
                       {
                           CCMID = dr.GetString("CCMID"),
                           CCMNAME = dr.GetString("CCMNAME"),
                       }).ToList();
            return _result;
        }

        public static List<SpecificFeeDetailsSC> FillSpecificDiscountDataDetails(DbDataReader vDbDataReader)
        {
            List<SpecificFeeDetailsSC> _result = null;
            // Unlike FillSpecificDiscountDetails, minimum, maximum and percentage are read here as
            // plain doubles rather than through TryGetNullableDouble.
            if (!vDbDataReader.HasRows) return null;

            String[] mColumn = vDbDataReader.GetColumnNames();
            _result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new SpecificFeeDetailsSC
                       {
                           NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                           CFEESMAINCODE = dr.GetString("CFEESMAINCODE"),
                           CFEESDESCRIPTION = dr.GetString("CFEESDESCRIPTION"),
                           CNEWFEESDESCRIPTION = dr.GetString("CNEWFEESDESCRIPTION"),
                           CACCOUNTCODE = dr.GetString("CACCOUNTCODE"),
                           CNAME = dr.GetString("CNAME"),
                           NFEESAMOUNT = dr.GetDouble("NFEESAMOUNT"),
                           NMINIMUM = dr.GetDouble("NMINIMUM"),
                           NMAXIMUM = dr.GetDouble("NMAXIMUM"),
                           NPERCENTAGE = dr.GetDouble("NPERCENTAGE"),
                           DFROMDATE = dr.GetDateTime("DFROMDATE"),
                           DTODATE = dr.GetDateTime("DTODATE"),
                           NFEESCODE = dr.GetInt32("NFEESCODE"),

                       }).ToList();
            return _result;
        }
        /// <summary>
        /// Static overload beside the inherited parameterless GetType; calls that pass a string
        /// bind here. Maps option codes to short labels: "CMID" to "CM", "BOID" to "BO", "DPID" to
        /// "DP" and "EPID" to "EP". "OTHERS" and any unlisted code are returned unchanged.
        /// </summary>
        private static String GetType(String cOption)
        {
            String rValue = cOption;
            switch (cOption)
            {
                case "CMID":
                    rValue = "CM";
                    break;
                case "BOID":
                    rValue = "BO";
                    break;
                case "DPID":
                    rValue = "DP";
                    break;
                case "OTHERS":
                    rValue = "OTHERS";
                    break;
                case "EPID":
                    rValue = "EP";
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Classifies fee codes: 7, 8, 9 and 23 give "CM", and 10 to 13, 16, 17 and 20 to 22 give
        /// "BO". Any other code, for example 14, gives an empty string, and vOptionType has no
        /// effect on the result.
        /// </summary>
        private static String GetTypeByFeeCode(int vFeeCode, String vOptionType)
        {
            String rValue = String.Empty;
            // The switch runs only for codes in this list, and every listed code has a matching
            // case, so membership here decides whether the result is empty.
            List<int> FeeCodeList = new List<int>() { 7, 8, 16, 17, 10, 11, 12, 13, 9, 23, 20, 21, 22 };
            if (FeeCodeList.Contains(vFeeCode))
            {
                switch (vFeeCode)
                {
                    case 7: case 8: case 9: case 23:
                        rValue = "CM";
                        break;
                    case 10: case 11: case 12: case 13: case 16: case 17: case 20: case 21: case 22:
                        rValue = "BO";
                        break;
                }
            }
            return rValue;
        }



    }
}
