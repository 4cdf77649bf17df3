/*
 * Reads and saves auto-email settings for the current user. GetAutoEmailMaster lets
 * AutoEmailMasterDAL call back with a reader and chooses a result set by the client BO id: an
 * empty id maps the first set to client rows, while any other id skips to the second set and maps
 * report rows. Both lists, at least one of them null, go into a ListContainer that is serialized
 * into a ServiceResponse. Saving replaces the model's CFileName with the GenerateCSVFile result
 * before the DAL stores it, then returns the DAL's string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{

    public class AutoEmailMasterBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors / Destructors

        public AutoEmailMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructors / Destructors

        /// <summary>
        /// GetAutoEmailMaster
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vClientBOID"></param>
        /// <returns></returns>
        public ServiceResponse GetAutoEmailMaster(int vFirmnumber, string vClientBOID)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = new ListContainer();

            List<AutoEmailMasterSC> mAutoEmailMasterSC = null;
            List<AutoEmailReportsSC> mAutoEmailReportsSC = null;

            AutoEmailMasterDAL lAutoEmailMasterDAL = new AutoEmailMasterDAL(CurrUserObj);
            lAutoEmailMasterDAL.GetAutoEmailMaster(vFirmnumber, vClientBOID, vReader =>
            {
                // Only the exact empty string selects the client list; a null id fails this
                // comparison and takes the report branch.
                if (vClientBOID == "")
                {
                    mAutoEmailMasterSC = FillAutoEmailMasterSC(vReader);
                    vReader.NextResult();
                }
                else
                {
                    // The first result set is skipped unread because the report rows are in the
                    // second result set.
                    vReader.NextResult();
                    mAutoEmailReportsSC = FillAutoEmailReportsSC(vReader);
                }
                
            });
            // Both lists are passed in a fixed order even though only one branch assigns a value,
            // so each list keeps its position in the container.
            lListContainer.AddCollection(mAutoEmailMasterSC, mAutoEmailReportsSC);

            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// SaveAutoEmailMaster
        /// </summary>
        /// <param name="vAutoEmailMasterSC"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SaveAutoEmailMaster(AutoEmailMasterSC vAutoEmailMasterSC, String vUact)
        {
            string lnResponse = string.Empty;
            // CFileName on the model is replaced by the generated file name, so the DAL reads the
            // converted name.
            vAutoEmailMasterSC.CFileName = UploadFileBLL.GenerateCSVFile(vAutoEmailMasterSC.CFileName);
            lnResponse = new AutoEmailMasterDAL(CurrUserObj).SaveAutoEmailMaster(vAutoEmailMasterSC, vUact);
            return lnResponse;
        }

        /// <summary>
        /// FillAutoEmailMasterSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<AutoEmailMasterSC> FillAutoEmailMasterSC(DbDataReader vDbDataReader)
        {
            List<AutoEmailMasterSC> mAutoEmailMasterSC = null;
            if (vDbDataReader.HasRows)
            {
                mAutoEmailMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AutoEmailMasterSC
                {
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),

                }).ToList();
                return mAutoEmailMasterSC;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// FillAutoEmailReportsSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<AutoEmailReportsSC> FillAutoEmailReportsSC(DbDataReader vDbDataReader)
        {
            List<AutoEmailReportsSC> mAutoEmailReportsSC = null;
            if (vDbDataReader.HasRows)
            {
                mAutoEmailReportsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new AutoEmailReportsSC
                {
                    NREPORTCODE = ReaderHelper.GetInt32(dr, "NREPORTCODE"),
                    CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME"),
                    CSENDMAIL = ReaderHelper.GetString(dr, "CSENDMAIL"),
                    NDAYNUM = ReaderHelper.GetInt32(dr, "NDAYNUM"),
                    DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE")
                }).ToList();
                return mAutoEmailReportsSC;
            }
            else
            {
                return null;
            }

        }
    }
}
