/*
 * Serves the specific-fee master screens. It saves uploaded fee and CM-charge files after
 * converting them to CSV, and it reads fee definitions and member lists back. Every read follows
 * one path: a DAL object built with the caller's user runs the query and hands a DbDataReader to a
 * callback. A static Fill method maps the rows into model objects, and BLLCompressor.Serialize
 * packs the list into a ServiceResponse. Fill methods return null rather than an empty list when
 * the reader has no rows, so callers test for both.
 */
using Model;
using Model.Masters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using ChilkatDotNet4;
using DAL.Masters;

namespace BLL.Masters
{
    public sealed class SpecificFeesBLL
    {
        /// <summary>
        /// User context handed to every DAL object this class creates; it is set once in the
        /// constructor and never changed here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public SpecificFeesBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Replaces the uploaded file name with the name returned by UploadFileBLL.GenerateCSVFile,
        /// then passes that name, the fee header and the action flag vUact to FeeChargesDAL. The
        /// DAL's result string is returned unchanged. The conversion must come first because the
        /// DAL receives only the converted name.
        /// </summary>
        public string SaveSpecificFeesDetails(FeeChargesMstSC vClientFeeSC, string vICIMPORTFILENAME, string vUact)
        {
            string strResult = string.Empty;

            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);

            FeeChargesDAL objDal = new FeeChargesDAL(CurrUserObj);

            strResult = objDal.SaveClientFeeDetailsList(vClientFeeSC, vICIMPORTFILENAME, vUact);

            return strResult;
        }

        /// <summary>
        /// Same convert-then-save order as SaveSpecificFeesDetails, but it saves through
        /// SpecificFeesDAL and also passes the firm number.
        /// </summary>
        public string SaveSpecificFeeCMChargeDetails(SpecificCMChargesSC vSpecificCMChargesSC, string vICIMPORTFILENAME, string vUact, int vNFirmNumber)
        {
            string strResult = string.Empty;

            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);

            SpecificFeesDAL objDal = new SpecificFeesDAL(CurrUserObj);

            strResult = objDal.SaveSpecificFeeCMChargeDetails(vSpecificCMChargesSC, vICIMPORTFILENAME, vUact, vNFirmNumber);

            return strResult;
        }

        /// <summary>
        /// Only the options "Client Spec Charges" and "EXCH" run a query. Both use the same DAL
        /// call and mapper and differ only in the option string passed on. Any other option returns
        /// a null response without touching the database.
        /// </summary>
        public ServiceResponse GetSpecificFeesDetails(int vFirmNumber, string vFeesMainCode, string lcOption, int lnFeesCode)
        {
            ServiceResponse lvServiceResponse = null;

            DAL.Masters.SpecificFeesDAL objDal;
            switch (lcOption)
            {
                case "Client Spec Charges":

                    List<SpecificCMChargesSC> mSpecificCMCharges = null;
                    objDal = new SpecificFeesDAL(CurrUserObj);
                    // The callback maps the reader into the captured local, which is serialized
                    // after the DAL call returns.
                    objDal.GetSpecificFeeDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode, vReader =>
                    {
                        mSpecificCMCharges = FillSpecificFeeDetails(lcOption, vReader);
                    });

                    lvServiceResponse = BLLCompressor.Serialize(ref mSpecificCMCharges);
                    break;

                case "EXCH":
                    mSpecificCMCharges = null;
                    objDal = new SpecificFeesDAL(CurrUserObj);
                    // FillSpecificFeeDetails maps the "EXCH" rows keyed by CEXCHID.
                    objDal.GetSpecificFeeDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode, vReader =>
                    {
                        mSpecificCMCharges = FillSpecificFeeDetails(lcOption, vReader);
                    });
                    
                    lvServiceResponse = BLLCompressor.Serialize(ref mSpecificCMCharges);
                    break;
            }

            return lvServiceResponse;
        }

        /// <summary>
        /// Returns the member list for a fee code: "CM" yields CCMID/CCMNAME pairs, "DP" yields
        /// CDPID/CDPNAME pairs, and any other option type returns null without a query. Both
        /// branches call the same DAL method, which receives the option type.
        /// </summary>
        public ServiceResponse GetSingleCMChargeList(int vFeeCode, string vOptionType)
        {
            ServiceResponse lvServiceResponse = null;
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            List<SpecificChargesDPListSC> mSpecificChargesDPListSC = null;
            SpecificFeesDAL objDal = new SpecificFeesDAL(CurrUserObj);

            string vType = GetTypeByFeeCode(vFeeCode, vOptionType);

            if (vOptionType == "CM")
            {
                mSpecificCMChargesSCList = null;

                objDal.GetSingleCMChargeList(vFeeCode, vOptionType, vReader =>
                {
                    mSpecificCMChargesSCList = FillSingleCMChargeList(vReader);
                });

                // An empty result is reported as "No Data Found" through DALException.SendMessage.
                // The mapper gives null rather than an empty list for a reader without rows, hence
                // both tests.
                if (mSpecificCMChargesSCList == null || mSpecificCMChargesSCList.Count == 0)
                    DALException.SendMessage("No Data Found");

                lvServiceResponse = BLLCompressor.Serialize(ref mSpecificCMChargesSCList);


            }
            else if (vOptionType == "DP")
            {
                mSpecificChargesDPListSC = null;

                objDal.GetSingleCMChargeList(vFeeCode, vOptionType, vReader =>
                {
                    mSpecificChargesDPListSC = FillSingleDPChargeList(vReader);
                });

                if (mSpecificChargesDPListSC == null || mSpecificChargesDPListSC.Count == 0)
                    DALException.SendMessage("No Data Found");

                lvServiceResponse = BLLCompressor.Serialize(ref mSpecificChargesDPListSC);

            }

            return lvServiceResponse;
        }

        /// <summary>
        /// Lists every specific fee row for one firm, with the same empty-result reporting as the
        /// other readers.
        /// </summary>
        public ServiceResponse ViewSpecificFeeData(int vFirmNumber)
        {
            ServiceResponse lvServiceResponse = null;

            List<SpecificFeeDetailsSC> mlistSpecificFeeDetails = null;
              
            SpecificFeesDAL objDal = new SpecificFeesDAL(CurrUserObj);

            objDal.ViewSpecificFeeData(vFirmNumber, vReader =>
            {
                mlistSpecificFeeDetails = FillSpecificFeeDataDetails(vReader);
            });

            if (mlistSpecificFeeDetails == null || mlistSpecificFeeDetails.Count == 0)
                DALException.SendMessage("No Data Found");

            lvServiceResponse = BLLCompressor.Serialize(ref mlistSpecificFeeDetails);

            return lvServiceResponse;
        }

        /// <summary>
        /// Maps rows only when the option is "Client Spec Charges" or "EXCH"; for any other option
        /// the result is null even if rows exist. COPTION goes through GetType, so a stored "BOID"
        /// arrives as "BO". NFIXED and the dates are read as required values. Minimum, maximum and
        /// percent are read as nullable doubles with the column-name list. An EXCH row's CID comes
        /// from CEXCHID.
        /// </summary>
        public static List<SpecificCMChargesSC> FillSpecificFeeDetails(string vlcOption, DbDataReader vDbDataReader)
        {
            List<SpecificCMChargesSC> mSpecificCMCharges = null;
            if (!vDbDataReader.HasRows)
                return null;

            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            if (vlcOption == "Client Spec Charges" || vlcOption == "EXCH")
            {
                // Cast<DbDataRecord> enumerates the reader row by row, each item being the current
                // record. ToList reads every row now, while the DAL's callback is still running,
                // instead of deferring the reads until later.
                mSpecificCMCharges = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SpecificCMChargesSC
                {
                    CTYPE = GetType(ReaderHelper.GetString(dr, "COPTION")),
                    CID = ReaderHelper.GetString(dr, vlcOption == "EXCH" ? "CEXCHID" : "CBOID"),
                    CNAME = ReaderHelper.GetString(dr, "CBONAME"),
                    nFixed = ReaderHelper.GetDouble(dr, "NFIXED"),
                    nMinimum = ReaderHelper.TryGetNullableDouble(dr, "NMINIMUM", mColumn),
                    nMaximum = ReaderHelper.TryGetNullableDouble(dr, "NMAXIMUM", mColumn),
                    nPercent = ReaderHelper.TryGetNullableDouble(dr, "NPERCENT", mColumn),
                    dFromDate = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                    dToDate = ReaderHelper.GetDateTime(dr, "DTODATE")
                }).ToList();

            }

            return mSpecificCMCharges;
        }

        /// <summary>
        /// Maps each row to a CDPID/CDPNAME pair; returns null when the reader has no rows.
        /// </summary>
        public static List<SpecificChargesDPListSC> FillSingleDPChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesDPListSC> mSpecificChargesDPListSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            
                mSpecificChargesDPListSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SpecificChargesDPListSC
                {
                    CDPID = ReaderHelper.GetString(dr, "CDPID"),
                    CDPNAME = ReaderHelper.GetString(dr, "CDPNAME")
                }).ToList();

            return mSpecificChargesDPListSC;
        }

        /// <summary>
        /// Maps each row to a CCMID/CCMNAME pair, or returns null for a reader without rows.
        /// FillSingleCMPOAChargeList produces the same shape for the CMPOA query.
        /// </summary>
        public static List<SpecificChargesCMListSC> FillSingleCMChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            if (!vDbDataReader.HasRows)
                return null;

            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            
                mSpecificCMChargesSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SpecificChargesCMListSC
                {
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CCMNAME = ReaderHelper.GetString(dr, "CCMNAME")
                }).ToList();

            return mSpecificCMChargesSCList;
        }

        /// <summary>
        /// Every numeric and date column is read as a required value here, unlike the nullable rate
        /// fields in FillSpecificFeeDetails.
        /// </summary>
        public static List<SpecificFeeDetailsSC> FillSpecificFeeDataDetails(DbDataReader vDbDataReader)
        {
            List<SpecificFeeDetailsSC> mlistSpecificFeeDetails = null;
            if (!vDbDataReader.HasRows)
                return null;

            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);

            mlistSpecificFeeDetails = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SpecificFeeDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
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
                coption = ReaderHelper.GetString(dr, "coption")
            }).ToList();

            return mlistSpecificFeeDetails;
        }

        /// <summary>
        /// Shortens stored option codes: "CMID" becomes "CM", "BOID" becomes "BO", "DPID" becomes
        /// "DP" and "EPID" becomes "EP". "OTHERS", "CMPOA" and "CITY" map to themselves. Any other
        /// value, including null, falls to default and is returned unchanged.
        /// </summary>
        private static string GetType(string cOption)
        {
            string vType;
            switch (cOption)
            {
                default:
                    vType = cOption;
                    break;

                case "CMID":
                    vType = "CM";
                    break;

                case "BOID":
                    vType = "BO";
                    break;

                case "DPID":
                    vType = "DP";
                    break;

                case "OTHERS":
                    vType = "OTHERS";
                    break;

                case "EPID":
                    vType = "EP";
                    break;

                case "CMPOA":
                    vType = "CMPOA";
                    break;

                case "CITY":
                    vType = "CITY";
                    break;
            }

            return vType;
        }

        /// <summary>
        /// Classifies a fee code by member type; codes outside the list give an empty string. With
        /// option "CMPOA", codes 7–13, 16–19, 23 and 40 give "CMPOA" and the rest give empty.
        /// Otherwise 7, 8, 9 and 23 give "CM"; 10–13, 16, 17 and 20–22 give "BO"; 32 and 41 give
        /// "CITY"; and 18, 19 and 40 give empty. For example, code 20 yields "" under "CMPOA" but
        /// "BO" under "CM".
        /// </summary>
        private static string GetTypeByFeeCode(int vFeeCode, string vOptionType)
        {
            string vType = string.Empty;
            List<int> feesCodes = new List<int>() { 7, 8, 16, 17, 10, 11, 12, 13, 9, 23, 20, 21, 22, 40, 18, 19, 32, 41 };
            if (feesCodes.Contains(vFeeCode))
            {
                if (vOptionType == "CMPOA")
                {
                    switch (vFeeCode)
                    {
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 23:
                        case 40:
                            vType = "CMPOA";
                            break;

                    }
                }
                else
                {
                    switch (vFeeCode)
                    {
                        default:
                            break;
                        case 7:
                        case 8:
                        case 9:
                        case 23:
                            vType = "CM";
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
                            vType = "BO";
                            break;
                        case 32:
                        case 41:
                            vType = "CITY";
                            break;
                    }

                }
            }
            return vType;
        }

        /// <summary>
        /// Returns the CMPOA member list for a firm and fee code. Any option type other than
        /// "CMPOA" returns null without a query. Unlike GetSingleCMChargeList, this method passes
        /// the firm number to the DAL.
        /// </summary>
        public ServiceResponse GetSingleCMPOAChargeList(int vFirmNumber, int vFeeCode, string vOptionType)
        {
            ServiceResponse lvServiceResponse = null;
            List<SpecificChargesDPListSC> mSpecificChargesDPListSC = null;
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            SpecificFeesDAL objDal = new SpecificFeesDAL(CurrUserObj);

            string vType = GetTypeByFeeCode(vFeeCode, vOptionType);

            if (vOptionType == "CMPOA")
            {
                mSpecificCMChargesSCList = null;

                objDal.GetSingleCMPOAChargeList(vFirmNumber, vFeeCode, vOptionType, vReader =>
                {
                    mSpecificCMChargesSCList = FillSingleCMPOAChargeList(vReader);
                });

                if (mSpecificCMChargesSCList == null || mSpecificCMChargesSCList.Count == 0)
                    DALException.SendMessage("No Data Found");

                lvServiceResponse = BLLCompressor.Serialize(ref mSpecificCMChargesSCList);


            }


            return lvServiceResponse;
        }

        /// <summary>
        /// Applies the same CCMID/CCMNAME mapping as FillSingleCMChargeList to the CMPOA result
        /// set.
        /// </summary>
        public static List<SpecificChargesCMListSC> FillSingleCMPOAChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            if (!vDbDataReader.HasRows)
                return null;

            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);

            mSpecificCMChargesSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SpecificChargesCMListSC
            {
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                CCMNAME = ReaderHelper.GetString(dr, "CCMNAME")
            }).ToList();

            return mSpecificCMChargesSCList;
        }

    }
}
