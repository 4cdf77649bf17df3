/*
 * Loads the CDSL API configuration rows through APISettingForCDSLExportDAL, maps them into
 * APISettingsSC objects, and returns them compressed in a ServiceResponse. It also passes edited
 * settings back to the same DAL for saving. Both operations use the UserSC given at construction,
 * which each call hands to a newly created DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BLL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using DAL.Admin;
using System.Transactions;
using System.Linq;
using System.ServiceModel;
using DAL;
using System.Security.Cryptography;
using System.Web;
using System.Data.Common;
using System.Data.SqlClient;
namespace BLL.Admin
{
    public sealed class APISettingForCDSLExportBLL
    {

        private UserSC CurrUserObj { get; set; }
        public APISettingForCDSLExportBLL(UserSC vUserSC)
        {
            CurrUserObj = vUserSC;
        }

        public ServiceResponse GetCDSLAPISettings()
        {
            ServiceResponse lcSR = null;

            List<APISettingsSC> lsSC = null;
            ListContainer lcLC = null;
            APISettingForCDSLExportDAL lcADAL = new APISettingForCDSLExportDAL(CurrUserObj);

            lcLC = new ListContainer();
            // The DAL invokes this callback with its reader, and the mapped list is captured in
            // lsSC. lsSC stays null if the callback never runs or the reader has no rows.
            lcADAL.GetCDSLAPISettings(vReader => { lsSC = FillAccordLevelGrid(vReader); });
            // An empty or missing result is handed to DALException.SendMessage with "No Data
            // Found" before the list is added to the container.
            if (lsSC == null || lsSC.Count == 0) DALException.SendMessage("No Data Found");
            lcLC.AddCollection(lsSC);
            lcSR = BLLCompressor.Serialize(ref lcLC);
            return lcSR;
        }

        private static List<APISettingsSC> FillAccordLevelGrid(System.Data.Common.DbDataReader vReader)
        {
            List<APISettingsSC> lsSC = null;
            if (!vReader.HasRows) return null;
            // The stored password column goes through EncryptionUtility.Decrypt, so the returned
            // objects carry the decrypted value. Every other column is copied as read.
            lsSC = vReader.Cast<DbDataRecord>().Select(dr => new APISettingsSC
            {
                NFIRMNUMBER = dr.GetInt16("NFIRMNUMBER"),
                NDPID = dr.GetInt64("NDPID"),
                CCDSLAPIAUTHURL = dr.GetString("CCDSLAPIAUTHURL"),
                CCDSLAPIUPLOADURL = dr.GetString("CCDSLAPIUPLOADURL"),
                CCDSLAPISTATUSURL = dr.GetString("CCDSLAPISTATUSURL"),
                CCDSLAPIREQUSER = dr.GetString("CCDSLAPIREQUSER"),
                CCDSLAPIREQPWD =BelmeRa.Model.EncryptionUtility.Decrypt(dr.GetString("CCDSLAPIREQPWD")),                
                CCDSLAPIREQKEY = dr.GetString("CCDSLAPIREQKEY"),
                CCDSLAPIRESURL = dr.GetString("CCDSLAPIRESURL"),
                CCDSLAPIREFURL = dr.GetString("CCDSLAPIREFURL"),
                CCDSLAPIOPERTORID = dr.GetString("CCDSLAPIOPERTORID"),
                CAPIUPLOADTYPE= dr.GetString("CAPIUPLOADTYPE")
            }).ToList();
            return lsSC;
        }

        /// <summary>
        /// Returns whatever message the DAL's save produces. vUAct is forwarded as given, without
        /// any check at this level.
        /// </summary>
        public string SaveCDSLAPISettings(APISettingsSC vAPISettingsSC, string vUAct)
        {
            string lcErrorMessage = string.Empty;
            lcErrorMessage = new APISettingForCDSLExportDAL(CurrUserObj).SaveCDSLAPISettings(vAPISettingsSC, vUAct);
            return lcErrorMessage;
        }

      


    }
}
