/*
 * Reads and saves firm-level security restrictions for a user through FirmLevelSecurityDAL, using
 * the session user given to the constructor. GetFirmLevels loads the firm rows for the given user
 * and firm number. When no user name is given, it also loads the operator list through
 * BranchSecurityDAL, so the serialized container holds either one collection or two.
 * SaveFirmLevelSecurity first replaces the file name with the result of GenerateCSVFile. It then
 * passes the user, the action code and the new file name to the DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Admin;
using Model.Admin;
using System.Data.Common;
using Model;
using DAL.DALBase;

namespace BLL.Admin
{
    public sealed class FirmLevelSecurityBLL
    {
        #region Properties

        Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion Properties

        #region Constructors

        public FirmLevelSecurityBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        #region Get FirmLevel Settings

        public ServiceResponse GetFirmLevels(string vUser, int vINFIRMNUMBER)
        {
            ServiceResponse Response = null;
            ListContainer mObject = null;

            BranchSecurityDAL BranchLocalDALobj = null;
            FirmLevelSecurityDAL LocalDALobj = null;
            LocalDALobj = new FirmLevelSecurityDAL(CurrUserObj);
            List<FirmLevelSecuritySC> mFirmLevelSecurity = null;
            List<OperatorsSC> mOperatorsSC = null;
            // mFirmLevelSecurity is set only inside the callback, and it is null when the result
            // set has no rows.
            LocalDALobj.GetFirmLevel(vUser, vINFIRMNUMBER, ((vReader) =>
            {
                mFirmLevelSecurity = FillFirmLevelSecurity(vReader);
            }));
            mObject = new ListContainer();
            BranchLocalDALobj = new BranchSecurityDAL(CurrUserObj);
            // A null, empty or whitespace-only user name also fetches the operators, which are
            // placed second after the firm rows. With a user name, only the firm rows go into the
            // container.
            if (string.IsNullOrWhiteSpace(vUser))
            {
                BranchLocalDALobj.GetOperators((vReader) =>
                {
                    // Operator rows are read by the static Fill method of BranchSecuritiesBLL, so
                    // both classes use one mapping.
                    mOperatorsSC = BranchSecuritiesBLL.FillOperatorsSC(vReader);
                });
                mObject.AddCollection(mFirmLevelSecurity, mOperatorsSC);
               
            }
            else
            {
                mObject.AddCollection(mFirmLevelSecurity);
            }

            Response = BLLCompressor.Serialize<ListContainer>(ref mObject);
            return Response;
        }

        public string SaveFirmLevelSecurity(string vUSERNAME, string vICUACT, string vICFILENAME)
        {
            string vResult = string.Empty;
            FirmLevelSecurityDAL LocalDALobj = null;
            // The parameter is replaced before the DAL call, so the DAL receives the generated
            // name rather than the one the caller passed.
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);
            LocalDALobj = new FirmLevelSecurityDAL(CurrUserObj);
            vResult = LocalDALobj.SaveFirmLevelSecurity(vUSERNAME, vICUACT, vICFILENAME);
            return vResult;
        }
        #endregion Get FirmLevel Settings

        #region Fill Method
        private static List<FirmLevelSecuritySC> FillFirmLevelSecurity(DbDataReader vDbDataReader)
        {

            List<FirmLevelSecuritySC> vFirmLevelSecuritySC = null;

            if (!vDbDataReader.HasRows) return null;

            vFirmLevelSecuritySC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new FirmLevelSecuritySC
                                {
                                    // Each row maps to one firm entry: DP id and firm number as
                                    // integers, company name and restriction flag as text.
                                    NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                    CCOMPANYNAME = ReaderHelper.GetString(dr, "CCOMPANYNAME"),
                                    CRESTRICT = ReaderHelper.GetString(dr, "CRESTRICT"),
                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                                }).ToList();

            return vFirmLevelSecuritySC;
        }
        #endregion Fill Method

    }
}
