/*
 * Imports client-specific fee files and discount charge files, and reads specific discount
 * charges, single CM or DP charge lists and a firm's discount overview back as compressed
 * responses. The save methods convert the import file to CSV and hand the new name to
 * FeeChargesDAL or SpecificDiscountChargesDAL. The read methods give the DAL a callback that fills
 * a captured list from a DbDataReader, then serialize that list with BLLCompressor. Option strings
 * such as "CM", "DP", "Client Spec Charges" and "EXCH" choose which query and which mapping run,
 * and they are compared case-sensitively.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using BelmeRa.DAL;
using BelmeRa.DAL.Masters;
using DAL.DALBase;
using Model.Masters;

namespace BLL.Masters
{
    public sealed class SpecificDiscountChargesBLL
    {
        /// <summary>
        /// Set once by the constructor and passed into every DAL object this class creates.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { set; get; }      
        #region Constructor   
     
        public SpecificDiscountChargesBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// Saves the client fee list through FeeChargesDAL, whereas the other save method uses
        /// SpecificDiscountChargesDAL. The CSV conversion must run first, because its return value
        /// replaces the file name that is sent to the DAL.
        /// </summary>
        public string SaveSpecificFeesDetails(Model.Masters.FeeChargesMstSC vClientFeeSC, string vICIMPORTFILENAME, string vUact)
        {
            string vClientFeeDetails = string.Empty;
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            vClientFeeDetails = new DAL.Masters.FeeChargesDAL(CurrUserObj).SaveClientFeeDetailsList(vClientFeeSC, vICIMPORTFILENAME, vUact);
            return vClientFeeDetails;
        }
        /// <summary>
        /// Same order as SaveSpecificFeesDetails: convert the file to CSV first, then pass the
        /// converted name, the SpecificCMChargesSC, the action and the firm number to
        /// SpecificDiscountChargesDAL.
        /// </summary>
        public string SaveSpecificDiscountCMChargeDetails(Model.Masters.SpecificCMChargesSC vSpecificCMChargesSC, string vICIMPORTFILENAME, string vUact, int vNFirmNumber)
        {
            string vClientFeeDetails = string.Empty;
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            vClientFeeDetails = new SpecificDiscountChargesDAL(CurrUserObj).SaveSpecificDiscountCMChargeDetails(vSpecificCMChargesSC, vICIMPORTFILENAME, vUact, vNFirmNumber);
            return vClientFeeDetails;
        }

        /// <summary>
        /// Only "Client Spec Charges" and "EXCH" are handled. Any other option skips the DAL and
        /// returns a null response. Both cases run the same DAL query with lcOption passed through
        /// unchanged, and neither sends a no-data message for an empty result.
        /// </summary>
        public Model.ServiceResponse GetSpecificDiscountDetails(int vFirmNumber, string vFeesMainCode, string lcOption, int lnFeesCode)
        {
            Model.ServiceResponse objServiceRespone = null;
            SpecificDiscountChargesDAL lObjDAL = new SpecificDiscountChargesDAL(CurrUserObj);
            
            switch (lcOption)
            {
                case "Client Spec Charges":
                    {
                        List<SpecificCMChargesSC> mSpecificCMCharges = null;
                        lObjDAL.GetSpecificDiscountDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode, (vReader) =>
                        {
                            mSpecificCMCharges = FillSpecificDiscountDetails(lcOption, vReader);
                        });
                        objServiceRespone = BLLCompressor.Serialize<List<SpecificCMChargesSC>>(ref mSpecificCMCharges);
                        break;
                    }
                // FillSpecificDiscountDetails maps rows for "Client Spec Charges" and "EXCH", so
                // this case serializes the rows the DAL returns.
                case "EXCH":
                    {
                        List<SpecificCMChargesSC> mSpecificCMCharges = null;                        
                            lObjDAL.GetSpecificDiscountDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode, (vReader) =>
                            {
                                mSpecificCMCharges = FillSpecificDiscountDetails(lcOption, vReader);
                            });
                        objServiceRespone = BLLCompressor.Serialize<List<SpecificCMChargesSC>>(ref mSpecificCMCharges);
                        break;
                    }
            }

            return objServiceRespone;

        }

        /// <summary>
        /// vOptionType selects both the query and the row type. "CM" yields SpecificChargesCMListSC
        /// and "DP" yields SpecificChargesDPListSC, both mapped by SpecificFeesBLL's fill methods.
        /// Any other value, including lowercase "cm", returns null without calling the DAL.
        /// </summary>
        public Model.ServiceResponse GetSingleCMChargeList(int vFeeCode, string vOptionType)
        {
            Model.ServiceResponse objServiceRespone = null;
            var lObjDAL = new SpecificDiscountChargesDAL(CurrUserObj);
            DAL.DALBase.BorrowReader vCMChargeListReader = null;
            DAL.DALBase.BorrowReader vDPChargeListReader = null;
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            List<SpecificChargesDPListSC> mSpecificChargesDPListSC = null;
            string vType = GetTypeByFeeCode(vFeeCode, vOptionType);

            if (vOptionType == "CM")
            {
                lObjDAL.GetSingleCMChargeList(vFeeCode, vOptionType, vCMChargeListReader = new DAL.DALBase.BorrowReader((vReader) =>
                                                    {
                                                        mSpecificCMChargesSCList = SpecificFeesBLL.FillSingleCMChargeList(vReader);
                                                    }));
                // A null list and an empty list are treated alike, and the message is sent before
                // serialization. The DP branch below follows the same rule.
                if (mSpecificCMChargesSCList == null || mSpecificCMChargesSCList.Count == 0)
                    DAL.DALException.SendMessage("No Data Found");
                objServiceRespone = BLLCompressor.Serialize<List<SpecificChargesCMListSC>>(ref mSpecificCMChargesSCList);
            }
            else if (vOptionType == "DP")
            {
                lObjDAL.GetSingleCMChargeList(vFeeCode, vOptionType, vDPChargeListReader = new DAL.DALBase.BorrowReader((vReader) =>
                                                    {
                                                        mSpecificChargesDPListSC = SpecificFeesBLL.FillSingleDPChargeList(vReader);
                                                    }));
                if (mSpecificChargesDPListSC == null || mSpecificChargesDPListSC.Count == 0)
                    DAL.DALException.SendMessage("No Data Found");
                objServiceRespone = BLLCompressor.Serialize<List<SpecificChargesDPListSC>>(ref mSpecificChargesDPListSC);
            }

            return objServiceRespone;
        }

        /// <summary>
        /// Same callback-then-check-then-serialize flow as the CM branch above, producing
        /// SpecificFeeDetailsSC rows for the firm's discount overview.
        /// </summary>
        public Model.ServiceResponse ViewSpecificDiscountData(int vFirmNumber)
        {
            Model.ServiceResponse objServiceRespone = null;
            List<SpecificFeeDetailsSC> mlistSpecificFeeDetails = null;
            SpecificDiscountChargesDAL lObjDAL = new SpecificDiscountChargesDAL(CurrUserObj);
            lObjDAL.ViewSpecificDiscountData(vFirmNumber, (vReader) =>
            {
                mlistSpecificFeeDetails = FillSpecificDiscountDataDetails(vReader);
            });
            if (mlistSpecificFeeDetails == null || mlistSpecificFeeDetails.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            objServiceRespone = BLLCompressor.Serialize<List<SpecificFeeDetailsSC>>(ref mlistSpecificFeeDetails);
            return objServiceRespone;
        }

        /// <summary>
        /// Rows are mapped only when vlcOption is "Client Spec Charges" or "EXCH". Any other option
        /// returns null even when the reader has rows. COPTION passes through GetType to become a short
        /// type code, and CBOID and CBONAME fill CID and CNAME. Minimum, maximum and percent use
        /// the nullable getter with the column list. Percent is read from NPERCENT, not NPERCENTAGE
        /// as in the overview mapper.
        /// </summary>
        public static List<SpecificCMChargesSC> FillSpecificDiscountDetails(string vlcOption, DbDataReader vDbDataReader)
        {
            List<SpecificCMChargesSC> lList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            if (vlcOption == "Client Spec Charges" || vlcOption == "EXCH")
            {
                // ToList materializes all rows immediately, within the DAL callback, instead of
                // leaving a deferred query over the reader.
                lList = vDbDataReader.Cast<DbDataRecord>()
                 .Select(dr => new SpecificCMChargesSC
                 {
                     CTYPE = GetType(ReaderHelper.GetString(dr, "COPTION")),
                     CID = ReaderHelper.GetString(dr, vlcOption == "EXCH" ? "CEXCHID" : "CBOID"),
                     CNAME = ReaderHelper.GetString(dr, "CBONAME"),
                     nFixed = ReaderHelper.GetDouble(dr, "NFIXED"),
                     nMinimum = ReaderHelper.TryGetNullableDouble(dr, "NMINIMUM", mColumn),
                     nMaximum = ReaderHelper.TryGetNullableDouble(dr, "NMAXIMUM", mColumn),
                     nPercent = ReaderHelper.TryGetNullableDouble(dr, "NPERCENT", mColumn),
                     dFromDate = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                     dToDate = ReaderHelper.GetDateTime(dr, "DTODATE"),
                 }).ToList();
            }
            return lList;
        }

        /// <summary>
        /// Maps each row to a DP id and name. It returns null rather than an empty list when there
        /// are no rows.
        /// </summary>
        public static List<SpecificChargesDPListSC> FillSingleDPChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesDPListSC> lList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] _columns = ReaderHelper.GetColumnNames(vDbDataReader);
            lList = vDbDataReader.Cast<DbDataRecord>()
            .Select(dr => new SpecificChargesDPListSC
            {
                CDPID = ReaderHelper.GetString(dr, "CDPID"),
                CDPNAME = ReaderHelper.GetString(dr, "CDPNAME")
            }

            ).ToList();
            return lList;
        }

        /// <summary>
        /// Maps each row to a CM id and name, returning null when there are no rows.
        /// </summary>
        public static List<SpecificChargesCMListSC> FillSingleCMChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesCMListSC> lList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] _columns = ReaderHelper.GetColumnNames(vDbDataReader);
            lList = vDbDataReader.Cast<DbDataRecord>()
            .Select(dr => new SpecificChargesCMListSC
            {
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                CCMNAME = ReaderHelper.GetString(dr, "CCMNAME")
            }

            ).ToList();
            return lList;
        }


        /// <summary>
        /// Overview mapper: amount, minimum, maximum and percentage all use plain GetDouble, so
        /// none of these fields is nullable, unlike in FillSpecificDiscountDetails.
        /// </summary>
        public static List<SpecificFeeDetailsSC> FillSpecificDiscountDataDetails(DbDataReader vDbDataReader)
        {
            List<SpecificFeeDetailsSC> lList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] _columns = ReaderHelper.GetColumnNames(vDbDataReader);
            lList = vDbDataReader.Cast<DbDataRecord>()
            .Select(dr => new SpecificFeeDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                CNEWFEESDESCRIPTION = ReaderHelper.GetString(dr, "CNEWFEESDESCRIPTION"),
                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                CNAME = ReaderHelper.GetString(dr, "CNAME"),
                NFEESAMOUNT = ReaderHelper.GetDouble(dr, "NFEESAMOUNT"),
                NMINIMUM = ReaderHelper.GetDouble(dr, "NMINIMUM"),
                NMAXIMUM = ReaderHelper.GetDouble(dr, "NMAXIMUM"),
                NPERCENTAGE = ReaderHelper.GetDouble(dr, "NPERCENTAGE"),
                DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
            }

            ).ToList();
            return lList;
        }
        /// <summary>
        /// Shortens an option code. "CMID" becomes "CM", "BOID" becomes "BO", "DPID" becomes "DP"
        /// and "EPID" becomes "EP". "OTHERS" and any unlisted value, such as "XYZ", come back
        /// unchanged. A null input returns null because no case matches. Since it is an overload
        /// taking a string, it does not clash with object.GetType().
        /// </summary>
        private static string GetType(string cOption)
        {
            string vResult = cOption;
            switch (vResult)
            {
                case "CMID":
                    vResult = "CM";
                    break;
                case "BOID":
                    vResult = "BO";
                    break;
                case "DPID":
                    vResult = "DP";
                    break;
                case "OTHERS":
                    vResult = "OTHERS";
                    break;
                case "EPID":
                    vResult = "EP";
                    break;
                
            }

            return vResult;
        }
   

        /// <summary>
        /// Maps a fee code to "CM" or "BO", and the result depends only on vFeeCode. For example, 9
        /// gives "CM", 12 gives "BO", and 15, which is not in the list, gives an empty string.
        /// </summary>
        private static string GetTypeByFeeCode(int vFeeCode, string vOptionType)
        {
            string vResult = string.Empty;
            // The list holds exactly the codes the switch below handles. The Contains check
            // therefore only screens out codes that would already fall through to the empty
            // default.
            var vCMFeeList = new List<int>() { 7, 8, 16, 17, 10, 11, 12, 13, 9, 23,20,21,22 };
            if (vCMFeeList.Contains(vFeeCode))
            {
                switch (vFeeCode)
                {
                    case 7:
                    case 8:
                    case 9:
                    case 23:
                        vResult = "CM";
                        break;
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 16:
                    case 17:
                    case 20:
                    case 21:
                    case 22:
                        vResult = "BO";
                        break;
                }
            }
            return vResult;
        }
    }
}
