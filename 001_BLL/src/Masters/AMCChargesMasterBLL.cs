/*
 * Handles AMC charge master data for the current user. Saving passes the import file name through
 * UploadFileBLL.GenerateCSVFile, then hands the result, the model and the action string to
 * AMCChargesMasterDAL and returns the DAL's string reply. Reading asks the DAL for rows matching a
 * firm and fee code, maps them to AMCChargesMasterSC inside the DAL's reader callback, adds the
 * list to a ListContainer and serializes it into a ServiceResponse. Each DAL instance is built
 * with the user object given to the constructor.
 */
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;

using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
using System.Data;

namespace BLL.Masters
{
    public class AMCChargesMasterBLL
    {
        #region Properties
        /// <summary>
        /// User object passed to every DAL instance this class creates; it is set once in the
        /// constructor and not changed afterwards.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors / Destructors

        public AMCChargesMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructors / Destructors

        /// <summary>
        /// SaveAMCChargesMasterList
        /// </summary>
        /// <param name="vAMCChargesMasterSC"></param>
        /// <param name="vICIMPORTFILENAME"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SaveAMCChargesMasterList(AMCChargesMasterSC vAMCChargesMasterSC, string vICIMPORTFILENAME, string vUact)
        {
            string lnResponse = string.Empty;
            // The caller's file name is replaced by the value GenerateCSVFile returns, so the DAL
            // receives that returned name rather than the raw input.
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            lnResponse = new AMCChargesMasterDAL(CurrUserObj).SaveAMCChargesMasterList(vAMCChargesMasterSC, vICIMPORTFILENAME, vUact);
            return lnResponse;
        }

        /// <summary>
        /// GetClientAMCChargesMasterDetailsList
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFeeCode"></param>
        /// <returns></returns>
        public ServiceResponse GetClientAMCChargesMasterDetailsList(int vFirmNumber, string vFeeCode)
        {
            ServiceResponse lServiceResponse = null;
            string lcErrMsg = string.Empty;
            ListContainer lListContainer = null;
            AMCChargesMasterDAL lAMCChargesMasterDAL = null;
            List<BelmeRa.Model.Masters.AMCChargesMasterSC> mAMCChargesMasterSC = null;

            lAMCChargesMasterDAL = new AMCChargesMasterDAL(CurrUserObj);
            lListContainer = new ListContainer();

            // The list is assigned only inside the callback, so it is filled only if the DAL
            // invokes it; otherwise it stays null and a null collection is added to the container
            // below.
            lAMCChargesMasterDAL.GetClientAMCChargesMasterDetailsList(vFirmNumber, vFeeCode, out lcErrMsg, vReader =>
            {
                mAMCChargesMasterSC = FillAMCChargesMasterSC(vReader);
            });

            lListContainer.AddCollection(mAMCChargesMasterSC);

            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// Maps every row of the current result set to one AMCChargesMasterSC, or returns null when
        /// the set has no rows, so callers get null rather than an empty list. Two properties read
        /// columns under different names: DTTODATE comes from DTODATE and CISLIFETIME comes from
        /// CLIFETIME.
        /// </summary>
        private static List<AMCChargesMasterSC> FillAMCChargesMasterSC(DbDataReader vDbDataReader)
        {
            List<AMCChargesMasterSC> mAMCChargesMasterSC = null;

            if (vDbDataReader.HasRows)
            {
                mAMCChargesMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AMCChargesMasterSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                    CAMCSCHEMECODE = ReaderHelper.GetString(dr, "CAMCSCHEMECODE"),
                    CAMCSCHEMEDESC = ReaderHelper.GetString(dr, "CAMCSCHEMEDESC"),
                    DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                    DTTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                    NYEAR = ReaderHelper.GetInt32(dr, "NYEAR"),
                    NAMOUNT = ReaderHelper.GetDouble(dr, "NAMOUNT"),
                    CISFIXED = ReaderHelper.GetString(dr, "CISFIXED"),
                    CISLIFETIME = ReaderHelper.GetString(dr, "CLIFETIME"),
                    NAMCCODE = ReaderHelper.GetInt16(dr, "NAMCCODE"),
                    CFEESDESC = ReaderHelper.GetString(dr, "CFEESDESC"),
                }).ToList();
                return mAMCChargesMasterSC;
            }
            else
            {
                return null;
            }

        }

    }
}
