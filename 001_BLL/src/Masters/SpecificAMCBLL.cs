/*
 * Imports annual maintenance fee files, and reads fee slabs and fee overviews back for a firm.
 * Every method builds a fresh SpecificFeesDAL with the current user. Each read passes the DAL a
 * lambda that receives a DbDataReader and stores the mapped list in a captured local. The static
 * Fill methods turn reader rows into model objects and return null rather than an empty list when
 * there are no rows. The public read methods then hand that list, possibly null, to
 * BLLCompressor.Serialize.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using DAL.Masters;
using DAL.DALBase;
using Model.Masters;
namespace BLL.Masters
{
    public sealed class SpecificAMCBLL
    {
        /// <summary>
        /// Set once by the constructor and passed into every DAL object this class creates.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { set; get; }      
        #region Constructor   
     
        public SpecificAMCBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// Returns whatever string the DAL produces for the import. The file name is first replaced
        /// by the result of UploadFileBLL.GenerateCSVFile, so the DAL only ever receives the
        /// converted name.
        /// </summary>
        public string SaveSpecificAMCFeesDetails(int vFirmnumber, string vICIMPORTFILENAME, string vUact)
        {
            string vClientFeeDetails = string.Empty;
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            vClientFeeDetails = new SpecificFeesDAL(CurrUserObj).SaveSpecificFeeAMCChargeDetails(vFirmnumber, vICIMPORTFILENAME, vUact);
            return vClientFeeDetails;
        }
        /// <summary>
        /// Fetches the slabs of one fee main code for a firm. Unlike ViewSpecificAMCFeeData, a null
        /// or empty result goes straight to serialization without the no-data message.
        /// </summary>
        public Model.ServiceResponse GetSpecificAMCFeesDetails(int vFirmNumber, string vFeesMainCode, int lnFeesCode)
        {
            Model.ServiceResponse objServiceRespone = null;
            List<SpecificAMCChargesSC> mSpecificAMCChargesSC = null;
            SpecificFeesDAL lObjDAL = new SpecificFeesDAL(CurrUserObj);
            // The list is assigned only inside the callback, so it stays null if the DAL never
            // invokes it.
            lObjDAL.GetSpecificAMCFeeDetails(vFirmNumber, vFeesMainCode, (vReader) =>
                                                       {
                                                           mSpecificAMCChargesSC = FillSpecificAMCFeeDetails(vReader);
                                                       });

            objServiceRespone = BLLCompressor.Serialize<List<SpecificAMCChargesSC>>(ref mSpecificAMCChargesSC);
            return objServiceRespone;

        }
        public Model.ServiceResponse ViewSpecificAMCFeeData(int vFirmNumber)
        {
            Model.ServiceResponse objServiceRespone = null;
            List<SpecificAMCFeeDetailsSC> mlistSpecificFeeDetails = null;
            SpecificFeesDAL lObjDAL = new SpecificFeesDAL(CurrUserObj);
            lObjDAL.ViewSpecificAMCFeeData(vFirmNumber, (vReader) =>
            {
                mlistSpecificFeeDetails = FillSpecificMACFeeDataDetails(vReader);
            });
            // A null list (reader had no rows) and an empty list are treated alike, and the
            // message is sent before serialization is attempted.
            if (mlistSpecificFeeDetails == null || mlistSpecificFeeDetails.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            objServiceRespone = BLLCompressor.Serialize<List<SpecificAMCFeeDetailsSC>>(ref mlistSpecificFeeDetails);
            return objServiceRespone;
        }
        /// <summary>
        /// Maps fee slab rows. Here nFixed comes from NFIXAMOUNT, while the overview mapper below
        /// reads NFIXED. The column names are read once and passed to TryGetNullableDouble for
        /// minimum, maximum and percentage, which go into nullable fields. All other columns use
        /// plain getters.
        /// </summary>
        public static List<SpecificAMCChargesSC> FillSpecificAMCFeeDetails(DbDataReader vDbDataReader)
        {
            List<SpecificAMCChargesSC> lList = null;
            // No rows gives null, not an empty list, so every caller has to check for null.
            if (!vDbDataReader.HasRows)
                return null;
            string[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            // ToList reads every row at once, inside the DAL callback. A lazy query would only be
            // enumerated after the callback had returned.
            lList = vDbDataReader.Cast<DbDataRecord>()
             .Select(dr => new SpecificAMCChargesSC
             {
                 nFromHoldValue = ReaderHelper.GetDouble(dr, "nFromHoldValue"),
                 nToHoldValue = ReaderHelper.GetDouble(dr, "nToHoldValue"),
                 nFixed = ReaderHelper.GetDouble(dr, "NFIXAMOUNT"),               
                 nMinimum = ReaderHelper.TryGetNullableDouble(dr, "NMINIMUM", mColumn),
                 nMaximum = ReaderHelper.TryGetNullableDouble(dr, "NMAXIMUM", mColumn),
                 nPercent = ReaderHelper.TryGetNullableDouble(dr, "NPERCENTAGE", mColumn),
                 dFromDate = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                 dToDate = ReaderHelper.GetDateTime(dr, "DTODATE"),
             }).ToList();
            return lList;
        }
        /// <summary>
        /// Maps the firm-wide overview. Here minimum, maximum and percentage use plain GetDouble
        /// rather than the nullable getter, and NDPID and NFEESCODE are read as integers.
        /// </summary>
        public static List<SpecificAMCFeeDetailsSC> FillSpecificMACFeeDataDetails(DbDataReader vDbDataReader)
        {
            List<SpecificAMCFeeDetailsSC> lList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] _columns = ReaderHelper.GetColumnNames(vDbDataReader);
            lList = vDbDataReader.Cast<DbDataRecord>()
            .Select(dr => new SpecificAMCFeeDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                CNEWFEESDESCRIPTION = ReaderHelper.GetString(dr, "CNEWFEESDESCRIPTION"),
                nFromHoldValue = ReaderHelper.GetDouble(dr, "nFromHoldValue"),
                nToHoldValue = ReaderHelper.GetDouble(dr, "nToHoldValue"),
                nFixed = ReaderHelper.GetDouble(dr, "NFIXED"),              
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
    }
}
