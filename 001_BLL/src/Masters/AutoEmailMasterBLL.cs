/*
 * Reads automatic e-mail settings for a firm, either its client list or one client's report
 * schedule, and saves a setting after generating its file name. The DAL runs one query with two
 * result sets. The BLL reads one of them, chosen by the client BOID, and returns both slots in a
 * compressed container, leaving the unread one null.
 */
using System.Data.Common;
using System.Collections.Generic;
using Model;
using Model.Masters;
using DAL;
using Model.Authentication;
using DAL.Masters;
using DAL.DALBase;
using System.ServiceModel;
using System.Linq;

namespace BLL.Masters
{
    public class AutoEmailMasterBLL
    {
        #region Constructor
        private UserSC CurrUserObj;

        public AutoEmailMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor

        #region GetAutoEmailMaster
        public ServiceResponse GetAutoEmailMaster(int vFirmnumber, string vClientBOID)
        {
            ServiceResponse oServiceResponse = null;
            ListContainer oListContainer = new ListContainer();
            List<AutoEmailMasterSC> mAutoEmailMasterSC = null;
            List<AutoEmailReportsSC> mAutoEmailReportsSC = null;

            AutoEmailMasterDAL mAutoEmailMasterDAL = new AutoEmailMasterDAL(CurrUserObj);
            mAutoEmailMasterDAL.GetAutoEmailMaster(vFirmnumber, vClientBOID, vReader =>
            {
                // An empty BOID reads the first result set, and the reports slot stays null. Any
                // other BOID skips the first set and reads the second, leaving the master slot
                // null. A null BOID is not equal to "" and so takes the report branch.
                if (vClientBOID == "")
                {
                    mAutoEmailMasterSC = FillAutoEmailMasterSC(vReader);
                    vReader.NextResult();
                }
                else
                {
                    vReader.NextResult();
                    mAutoEmailReportsSC = FillAutoEmailReportsSC(vReader);
                }
            });

            // Both lists are always added in this order, master first, so whoever reads the
            // container can index them by position whichever branch ran.
            oListContainer.AddCollection(new object[] { mAutoEmailMasterSC, mAutoEmailReportsSC });
            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref oListContainer);
            return oServiceResponse;
        }
        #endregion GetAutoEmailMaster

        #region SaveAutoEmailMaster

        public string SaveAutoEmailMaster(AutoEmailMasterSC vAutoEmailMasterSC, string vUact)
        {
            string vReturnMessage = string.Empty;
            // CFileName is overwritten with the name GenerateCSVFile returns before the save, so
            // the DAL receives the generated name.
            vAutoEmailMasterSC.CFileName = UploadFileBLL.GenerateCSVFile(vAutoEmailMasterSC.CFileName);
            vReturnMessage = new AutoEmailMasterDAL(CurrUserObj).SaveAutoEmailMaster(vAutoEmailMasterSC, vUact);
            return vReturnMessage;
        }
        #endregion SaveAutoEmailMaster

        #region Fill Master
        private static List<AutoEmailMasterSC> FillAutoEmailMasterSC(DbDataReader vDbDataReader)
        {
            List<AutoEmailMasterSC> oAutoEmailMasterSC = new List<AutoEmailMasterSC>();
            if (!vDbDataReader.HasRows)
                return null;

            oAutoEmailMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.AutoEmailMasterSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
            }).ToList();

            return oAutoEmailMasterSC;
        }
        #endregion Fill Master

        #region Fill AutoEmailmasterdetails
        private static List<AutoEmailReportsSC> FillAutoEmailReportsSC(DbDataReader vDbDataReader)
        {
            List<AutoEmailReportsSC> mAutoEmailReportsSC = new List<AutoEmailReportsSC>();
            // No rows gives null, so a report branch with no rows yields a null reports slot, just
            // like the unread slot of the other branch.
            if (!vDbDataReader.HasRows)
                return null;
            mAutoEmailReportsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.AutoEmailReportsSC
            {
              NREPORTCODE = ReaderHelper.GetInt32(dr, "NREPORTCODE"),
              CREPORTNAME = ReaderHelper.GetString(dr, "CREPORTNAME"),
              CSENDMAIL = ReaderHelper.GetString(dr, "CSENDMAIL"),
              NDAYNUM = ReaderHelper.GetInt32(dr, "NDAYNUM"),
              DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE")
            }).ToList();
            return mAutoEmailReportsSC;
        }
        #endregion Fill AutoEmailmaster
    }
}
