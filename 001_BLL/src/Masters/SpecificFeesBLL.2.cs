/*
 * Business logic for specific fee charges. Save methods pass an import file name through
 * UploadFileBLL.GenerateCSVFile and hand the result, with the entry, to a DAL save. Read methods
 * ask SpecificFeesDAL for a query and give it a callback that turns the DbDataReader into a list
 * of model objects. Each list is held in a local variable and, in most read methods, reported
 * through DALException.SendMessage when it is missing or empty, then serialized by BLLCompressor
 * into a ServiceResponse. The static Fill methods map readers to lists, GetType turns a stored
 * option code into a short label, and GetTypeByFeeCode maps a fee code and option to a label.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.DAL.Masters;
using System.Collections.Generic;
using DAL.Masters;
using System;
using System.Linq;
using DAL;
using static DAL.DALBase;
using System.Data.Common;
using BLL;

namespace BLL.Masters
{
    /// <summary>
    /// Business Class for Specific Fees
    /// </summary>
    public sealed class SpecificFeesBLL
    {
        //Global Variables 
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Business class constructor
        /// </summary>
        /// <param name="vCurrUserObj">Input current user object</param>
        public SpecificFeesBLL(UserSC vCurrUserObj)
        {
            // Stores the user object as given; it is handed unchanged to each DAL constructor in
            // this class.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Saves client fee entries. The import file name is first replaced by what
        /// UploadFileBLL.GenerateCSVFile returns, and only that value reaches
        /// FeeChargesDAL.SaveClientFeeDetailsList, along with the entry and the action code. The
        /// DAL's string result is returned as is.
        /// </summary>
        public string SaveSpecificFeesDetails(FeeChargesMstSC vClientFeeSC, string vICIMPORTFILENAME, string vUact)
        {
            string vResult = string.Empty;
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            vResult = new FeeChargesDAL(CurrUserObj).SaveClientFeeDetailsList(vClientFeeSC, vICIMPORTFILENAME, vUact);
            return vResult;
        }

        /// <summary>
        /// Same two-step save as SaveSpecificFeesDetails, but for CM charge entries: the converted
        /// file name, the action code and the firm number go to
        /// SpecificFeesDAL.SaveSpecificFeeCMChargeDetails, whose string result is returned.
        /// </summary>
        public string SaveSpecificFeeCMChargeDetails(SpecificCMChargesSC vSpecificCMChargesSC, string vICIMPORTFILENAME, string vUact, int vNFirmNumber)
        {
            string vResult = string.Empty;
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            vResult = new SpecificFeesDAL(CurrUserObj).SaveSpecificFeeCMChargeDetails(vSpecificCMChargesSC, vICIMPORTFILENAME, vUact, vNFirmNumber);
            return vResult;
        }

        /// <summary>
        /// Get Specific Fees Details.
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFeesMainCode"></param>
        /// <param name="lcOption"></param>
        /// <param name="lnFeesCode"></param>
        /// <returns></returns>
        public ServiceResponse GetSpecificFeesDetails(int vFirmNumber, string vFeesMainCode,string lcOption, int lnFeesCode)
        {
            ServiceResponse vServiceResponse = null;
            List<SpecificCMChargesSC> mSpecificCMCharges = null;
           
            // Only the two exact option strings below run a query; any other value, including null
            // or a different letter case, leaves the response null.
            switch(lcOption)
            {
                case "Client Spec Charges":
                    // The callback receives the reader, and its list is captured into
                    // mSpecificCMCharges; that variable stays null if the callback never runs or
                    // the reader has no rows.
                    new SpecificFeesDAL(CurrUserObj).GetSpecificFeeDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode, vReader =>
                    {
                        mSpecificCMCharges = FillSpecificFeeDetails(lcOption, vReader);
                    });
                    // Unlike the other read methods, there is no empty check here, so a null list
                    // is passed on to Serialize.
                    vServiceResponse = BLLCompressor.Serialize(ref mSpecificCMCharges);
                    break;
                // The EXCH branch calls the same DAL query and filler as client charges.
                case "EXCH":
                    new SpecificFeesDAL(CurrUserObj).GetSpecificFeeDetails(vFirmNumber, vFeesMainCode, lcOption, lnFeesCode, vReader =>
                    {
                        mSpecificCMCharges = FillSpecificFeeDetails(lcOption, vReader);
                    });
                    vServiceResponse = BLLCompressor.Serialize(ref mSpecificCMCharges);
                    break;
            }  
            return vServiceResponse;
        }
        /// <summary>
        /// Get Single CM Charge List
        /// </summary>
        /// <param name="vFeeCode"></param>
        /// <param name="vOptionType"></param>
        /// <returns></returns>
        public ServiceResponse GetSingleCMChargeList(int vFeeCode, string vOptionType)
        {
            ServiceResponse vServiceResponse = null;
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            List<SpecificChargesDPListSC> mSpecificChargesDPListSC = null;

            // One DAL instance serves whichever option branch runs.
            SpecificFeesDAL vSpecificFeesDAL = new SpecificFeesDAL(CurrUserObj);

            var vNameTypeValue = GetTypeByFeeCode(vFeeCode, vOptionType);

            // The option string picks both the filler and the list type: "CM" yields CM id and
            // name pairs, "DP" yields DP id and name pairs, and any other value skips the query
            // and returns null. Both branches call the same DAL method and pass the option
            // through.
            if (vOptionType == "CM")
            {
                vSpecificFeesDAL.GetSingleCMChargeList(vFeeCode, vOptionType, vReader =>
                {
                    mSpecificCMChargesSCList = FillSingleCMChargeList(vReader);
                });
                // A missing or empty list is reported through DALException.SendMessage with "No
                // Data Found" before serialization.
                if (mSpecificCMChargesSCList == null || mSpecificCMChargesSCList.Count == 0) DALException.SendMessage("No Data Found");
                vServiceResponse = BLLCompressor.Serialize(ref mSpecificCMChargesSCList);
            }
            else if (vOptionType == "DP")
            {
                vSpecificFeesDAL.GetSingleCMChargeList(vFeeCode, vOptionType, vReader =>
                {
                    mSpecificChargesDPListSC = FillSingleDPChargeList(vReader);
                });
                if (mSpecificChargesDPListSC == null || mSpecificChargesDPListSC.Count == 0) DALException.SendMessage("No Data Found");
                vServiceResponse = BLLCompressor.Serialize(ref mSpecificChargesDPListSC);
            }
            return vServiceResponse;
        }

        /// <summary>
        /// View Specific Fee Data.
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public ServiceResponse ViewSpecificFeeData(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            List<SpecificFeeDetailsSC> mlistSpecificFeeDetails = null;

            SpecificFeesDAL vSpecificFeesDAL = new SpecificFeesDAL(CurrUserObj);
            // The callback converts the firm's fee rows. The list stays null when the reader has
            // no rows, and that case is reported at the next step, the same as an empty list.
            vSpecificFeesDAL.ViewSpecificFeeData(vFirmNumber, vReader =>
            {
                mlistSpecificFeeDetails = FillSpecificFeeDataDetails(vReader);
            });
            if (mlistSpecificFeeDetails == null || mlistSpecificFeeDetails.Count == 0) DALException.SendMessage("No Data Found");

            vServiceResponse = BLLCompressor.Serialize(ref mlistSpecificFeeDetails);
            return vServiceResponse;
        }

        /// <summary>
        /// Convert Specific Fee details DataReader  to List
        /// </summary>
        /// <param name="vDbDataReader"> Specific Fee details DataReader  </param>
        /// <returns> List of specific fee details</returns>
        public static List<SpecificCMChargesSC> FillSpecificFeeDetails(string vlcOption, DbDataReader vDbDataReader)
        {
            string[] mColumn;
            List<SpecificCMChargesSC> vlistClientFeeDetails = null;
            // HasRows is checked first, so an empty result gives null rather than an empty list;
            // the read methods that check their result test for both.
            if (!vDbDataReader.HasRows) return null;
            else
            {
               // Column names are gathered once, before the rows are enumerated. Minimum, maximum
               // and percent are the only nullable fields, and the only ones read with this column
               // list; the fixed amount and both dates use plain getters.
               mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
               // Only "Client Spec Charges" and "EXCH" yield rows, an EXCH row keyed by CEXCHID; for
               // any other option the reader is left unread and null is returned.
               if (vlcOption == "Client Spec Charges" || vlcOption == "EXCH")
                { 
                 // Enumerating the reader yields one DbDataRecord per row, and ToList reads them
                 // all while the reader is open, so each row becomes one SpecificCMChargesSC.
                 vlistClientFeeDetails = (from DbDataRecord dr in vDbDataReader
                                                 select new SpecificCMChargesSC()
                                                 {
                                                     // GetType turns the stored option code into a short
                                                     // label: for example, "BOID" becomes "BO", while an
                                                     // unmapped code is kept unchanged.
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
                return vlistClientFeeDetails;
            }

        }

        /// <summary>
        /// Get  Single DP Charge List
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<SpecificChargesDPListSC> FillSingleDPChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesDPListSC> vlistSpecificChargesDPListSC = null;
            if (!vDbDataReader.HasRows) return null;
            else
            {
                var vDatabaseColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

                // Each row gives one DP id and name pair, read by column name.
                vlistSpecificChargesDPListSC = (from DbDataRecord dr in vDbDataReader
                                                select new SpecificChargesDPListSC()
                                                {
                                                    CDPID = ReaderHelper.GetString(dr, "CDPID"),
                                                    CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                                                }).ToList();
                return vlistSpecificChargesDPListSC;
            }
        }

        /// <summary>
        /// Get Single CM Charge List
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<SpecificChargesCMListSC> FillSingleCMChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesCMListSC> vlistSpecificChargesCMListSC = null;
            if (!vDbDataReader.HasRows) return null;
            else
            {
                var vDatabaseColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

                // Reads CCMID and CCMNAME into one entry per row; FillSingleCMPOAChargeList maps
                // the same two columns into the same type.
                vlistSpecificChargesCMListSC = (from DbDataRecord dr in vDbDataReader
                                                select new SpecificChargesCMListSC()
                                                {
                                                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                                    CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                                                }).ToList();
                return vlistSpecificChargesCMListSC;
            }
        }
        /// <summary>
        /// Get  View Specific Fee Data
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<SpecificFeeDetailsSC> FillSpecificFeeDataDetails(DbDataReader vDbDataReader)
        {
            List<SpecificFeeDetailsSC> vlistSpecificFeeDataDetails = null;
            if (!vDbDataReader.HasRows) return null;
            else
            {
                var vDatabaseColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

                // Produces one SpecificFeeDetailsSC per row. Here minimum, maximum and percentage
                // use non-nullable GetDouble, unlike FillSpecificFeeDetails. NDPID is read as a
                // 64-bit integer, while the firm number and fee code are 32-bit, and the option
                // column is named in lowercase.
                vlistSpecificFeeDataDetails = (from DbDataRecord dr in vDbDataReader
                                               select new SpecificFeeDetailsSC()
                                               {
                                                   NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                                   NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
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
                                                   coption = ReaderHelper.GetString(dr, "coption"),
                                               }).ToList();
                return vlistSpecificFeeDataDetails;
            }
        }

        /// <summary>
        /// Maps a stored option code to a type label. The four id codes CMID, BOID, DPID and EPID
        /// lose their "ID" suffix, so CMID becomes CM, while OTHERS, CMPOA and CITY map to
        /// themselves. Because the result starts as the input, any other string, and null, comes
        /// back unchanged.
        /// </summary>
        private static string GetType(string cOption)
        {
            string vNameTypeValue = cOption;
                                               
            switch (cOption)
            {
                case "CMID":
                    vNameTypeValue = "CM";
                    break;
                case "BOID":
                    vNameTypeValue = "BO";
                    break;
                case "DPID" :
                    vNameTypeValue = "DP";
                    break;
                case "OTHERS":
                    vNameTypeValue = "OTHERS";
                    break;
                case "EPID":
                    vNameTypeValue = "EP";
                    break;
                case "CMPOA":
                    vNameTypeValue = "CMPOA";
                    break;
                case "CITY":
                    vNameTypeValue = "CITY";
                    break;
                


            }
            return vNameTypeValue;

        }
        

        /// <summary>
        /// Maps a fee code to a type label in two steps: codes outside the 18-entry list return an
        /// empty string at once, and listed codes are split by whether the option is exactly
        /// "CMPOA". Worked cases: 12 with "DP" gives "BO", 12 with "CMPOA" gives "CMPOA", 41 with
        /// "CM" gives "CITY", 20 with "CMPOA" gives an empty string, and 5 with any option gives an
        /// empty string.
        /// </summary>
        private static string GetTypeByFeeCode(int vFeeCode, string vOptionType)
        {
            string vNameTypeValue = string.Empty;
            // Membership here is the gate: a code reaches either switch only if it is in this
            // list.
            var vFeeCodeList = new List<int> { 7, 8, 16, 17, 10, 11, 12, 13, 9, 23, 20, 21, 22, 40, 18, 19, 32 ,41};
            if (vFeeCodeList.Contains(vFeeCode))
            {
                if (vOptionType == "CMPOA")
                {
                    // Under "CMPOA", the listed codes 7 to 13, 16 to 19, 23 and 40 give "CMPOA";
                    // the other listed codes (20, 21, 22, 32 and 41) leave the result as an empty
                    // string.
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
                            vNameTypeValue = "CMPOA";
                            break;

                        case 14:
                            break;

                        case 15:
                            break;

                        case 20:
                            break;

                        case 21:
                            break;

                        case 22:
                            break;

                    }
                }
                else
                {
                    // For any other option, 7, 8, 9 and 23 give "CM"; 10 to 13, 16, 17 and 20 to
                    // 22 give "BO"; 32 and 41 give "CITY"; and the listed codes 18, 19 and 40
                    // leave the result empty.
                    switch (vFeeCode)
                    {
                        case 7:
                        case 8:
                        case 9:
                        case 23:
                            vNameTypeValue = "CM";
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
                            vNameTypeValue = "BO";
                            break;

                        case 32:
                        case 41:
                            vNameTypeValue = "CITY";
                            break;

                        case 14:
                            break;

                        case 15:
                            break;

                        case 18:
                            break;

                        case 19:
                            break;

                        case 24:
                            break;

                        case 25:
                            break;

                        case 26:
                            break;

                        case 27:
                            break;

                        case 28:
                            break;

                        case 29:
                            break;

                        case 30:
                            break;

                        case 31:
                            break;

                    }
                }
            
            }
            return vNameTypeValue;
        }

        /// <summary>
        /// Get Single CMPOA Charge List
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFeeCode"></param>
        /// <param name="vOptionType"></param>
        /// <returns></returns>
        public ServiceResponse GetSingleCMPOAChargeList(int vFirmNumber, int vFeeCode, string vOptionType)
        {
            ServiceResponse vServiceResponse = null;
            List<SpecificChargesCMListSC> mSpecificCMChargesSCList = null;
            List<SpecificChargesDPListSC> mSpecificChargesDPListSC = null;

            SpecificFeesDAL vSpecificFeesDAL = new SpecificFeesDAL(CurrUserObj);

            var vNameTypeValue = GetTypeByFeeCode(vFeeCode, vOptionType);
            // Only the exact option "CMPOA" runs the query, which also takes the firm number; any
            // other option returns a null response without calling the DAL.
            if (vOptionType == "CMPOA")
            {
                vSpecificFeesDAL.GetSingleCMPOAChargeList(vFirmNumber,vFeeCode, vOptionType, vReader =>
                {
                    mSpecificCMChargesSCList = FillSingleCMPOAChargeList(vReader);
                });
                // Reported the same way as in the other read methods when the list is null or
                // empty.
                if (mSpecificCMChargesSCList == null || mSpecificCMChargesSCList.Count == 0) DALException.SendMessage("No Data Found");
                vServiceResponse = BLLCompressor.Serialize(ref mSpecificCMChargesSCList);
            }
           
            return vServiceResponse;
        }

        /// <summary>
        /// Get Single CM POA Charge List
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<SpecificChargesCMListSC> FillSingleCMPOAChargeList(DbDataReader vDbDataReader)
        {
            List<SpecificChargesCMListSC> vlistSpecificChargesCMListSC = null;
            if (!vDbDataReader.HasRows) return null;
            else
            {
                var vDatabaseColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

                // Maps the same CCMID and CCMNAME columns as FillSingleCMChargeList, so CMPOA
                // results share the CM list type.
                vlistSpecificChargesCMListSC = (from DbDataRecord dr in vDbDataReader
                                                select new SpecificChargesCMListSC()
                                                {
                                                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                                    CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                                                }).ToList();
                return vlistSpecificChargesCMListSC;
            }
        }
    }
}
