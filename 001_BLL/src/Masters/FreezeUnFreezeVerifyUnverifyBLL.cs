/*
 * Lists freeze or unfreeze requests for maker-checker verification and saves a verify or unverify
 * action on them. The load method reads one result set and picks the mapper by the option on the
 * parameter. Freeze and unfreeze rows therefore come back in the same model type, with different
 * fields filled. The single list goes into a container that is serialized and compressed. The save
 * method swaps in a generated CSV file name, then passes the parameter and action code to the data
 * layer.
 */
using System.Collections.Generic;
using System.Linq;
using DAL.DALBase;
using Model;
using Model.Authentication;
using Model.Masters.Client;
using System.Data.Common;
using System.ServiceModel;
using DAL.Masters;
namespace BLL.Masters
{
    public sealed class FreezeUnFreezeVerifyUnverifyBLL
    {
        #region PROPERTY DECLARATION
        private UserSC CurrUserObj { get; set; }
        #endregion PROPERTY DECLARATION

        #region CONSTRUCTOR
        public FreezeUnFreezeVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion CONSTRUCTOR

        /// <summary>
        /// Only one result set is read. The container holds one item, which is null when that set
        /// has no rows.
        /// </summary>
        public ServiceResponse GetFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<FreezeUnFreezeVerifyUnverifySC> mFreezeUnFreezeVerifyUnverifySC = null;

            FreezeUnFreezeVerifyUnverifyDAL vFreezeUnFreezeVerifyUnverifyDAL = new FreezeUnFreezeVerifyUnverifyDAL(CurrUserObj);
            vFreezeUnFreezeVerifyUnverifyDAL.GetFreezeUnFreezeVerifyUnverify(vFreezeUnFreezeVerifyUnverifyParam,
                delegate(DbDataReader vReader)
                {
                    // Only the exact value "F" selects the freeze mapper. Any other option,
                    // including null or a lower-case "f", is mapped as unfreeze rows.
                    if (vFreezeUnFreezeVerifyUnverifyParam.COPTION == "F")
                    {
                        mFreezeUnFreezeVerifyUnverifySC = FillFreezeVerifyUnverifySC(vReader);
                    }
                    else
                    {
                        mFreezeUnFreezeVerifyUnverifySC = FillUnFreezeVerifyUnverifySC(vReader);
                    }
                });


            vListContainer.Add(mFreezeUnFreezeVerifyUnverifySC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        public string SaveFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam, string vIUACT)
        {
            string output = string.Empty;

            // The file name must be replaced before the data-layer call, because the parameter
            // object carries it into the save.
            vFreezeUnFreezeVerifyUnverifyParam.FileName = UploadFileBLL.GenerateCSVFile(vFreezeUnFreezeVerifyUnverifyParam.FileName);

            FreezeUnFreezeVerifyUnverifyDAL vFreezeUnFreezeVerifyUnverifyDAL = new FreezeUnFreezeVerifyUnverifyDAL(CurrUserObj);
            output = vFreezeUnFreezeVerifyUnverifyDAL.SaveFreezeUnFreezeVerifyUnverify(vFreezeUnFreezeVerifyUnverifyParam, vIUACT);

            return output;
        }

        #region BLL METHODS

        /// <summary>
        /// Maps freeze rows, or returns null when the set has no rows. The maker comes from the
        /// COPERATOR column. The initiated-by, activation-type and sub-option fields are read as
        /// strings from the N-prefixed columns. The checker is read through TryGetString with the
        /// set's column list.
        /// </summary>
        static List<FreezeUnFreezeVerifyUnverifySC> FillFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<FreezeUnFreezeVerifyUnverifySC> vFreezeVerifyUnverifySC = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // The Select alone is lazy. ToList reads every row while the reader is still on this
            // set, inside the callback.
            vFreezeVerifyUnverifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeUnFreezeVerifyUnverifySC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
                NFREEZEID = ReaderHelper.GetInt32(dr, "NFREEZEID"),
                DFREEZEINITDATE = ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE"),
                DFREEZEACTDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEACTDATE"),
                NFREEZEREASONCODE = ReaderHelper.GetInt32(dr, "NFREEZEREASONCODE"),
                CFREEZEINITIATEDBY = ReaderHelper.GetString(dr, "NFREEZEINITIATEDBY"),
                DEXPIRYDATE = ReaderHelper.GetDateTime(dr, "DEXPIRYDATE"),
                CFREEZESTATUS = ReaderHelper.GetString(dr, "CFREEZESTATUS"),
                CFREEZEACTTYPE = ReaderHelper.GetString(dr, "NFREEZEACTTYPE"),
                CFREEZESUBOPTION = ReaderHelper.GetString(dr, "NFREEZESUBOPTION"),
                CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                CSHFIRSTNAME = ReaderHelper.GetString(dr, "CSHFIRSTNAME"),
                CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHFIRSTNAME"),
                CMAKER = ReaderHelper.GetString(dr, "COPERATOR"),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),

            }).ToList();

            return vFreezeVerifyUnverifySC;
        }

        /// <summary>
        /// Maps unfreeze rows into the same model, or returns null when empty. It fills the
        /// unfreeze date and status flag instead of the freeze dates, codes and status, so fields
        /// used only by freeze rows keep their defaults. Maker and checker are read as in the
        /// freeze mapper.
        /// </summary>
        static List<FreezeUnFreezeVerifyUnverifySC> FillUnFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<FreezeUnFreezeVerifyUnverifySC> vFreezeVerifyUnverifySC = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            vFreezeVerifyUnverifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeUnFreezeVerifyUnverifySC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CSHFIRSTNAME = ReaderHelper.GetString(dr, "CSHFIRSTNAME"),
                CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHFIRSTNAME"),
                CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
                NFREEZEID = ReaderHelper.GetInt32(dr, "NFREEZEID"),
                DUNFREEZEDATE = ReaderHelper.GetDateTime(dr, "DUNFREEZEDATE"),
                CMAKER = ReaderHelper.GetString(dr, "COPERATOR"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
            }).ToList();

            return vFreezeVerifyUnverifySC;
        }


        #endregion BLL METHODS   
    }
}
