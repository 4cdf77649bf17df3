/*
 * Loads delivery-instruction slips that are waiting for verification, for a firm, an option and a
 * date range, and saves their status from an uploaded file. The Get methods pass a callback to the
 * data layer. The callback maps the open reader's result sets into model lists with the private
 * Fill methods. Those lists go into a ListContainer, which is compressed into a ServiceResponse.
 * The Save methods convert the uploaded file name first and return the data layer's string
 * unchanged.
 */
#region ********************* USING *********************
using System.Collections.Generic;

using DAL;
using DAL.DALBase;
using DAL.Masters;

using Model;
using Model.BLLBaseClasses;
using Model.Masters;
using Model.Authentication;
using System.Linq;
using System.Data.Common;
using Model.Masters.Client;
#endregion

namespace BLL.Masters
{
    public sealed class DISVerifyUnverifyBLL
    {
        /// <summary>
        /// User context received at construction. Each method builds a fresh data-layer object with
        /// it, and no other state is kept between calls.
        /// </summary>
        UserSC CurrUserObj { set; get; }

        public DISVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The callback must read the result sets in the order the query returns them: slips first,
        /// then holder details, with NextResult between them. Example: if the slip set is empty but
        /// the holder set has rows, mlistDIS stays null, SendMessage is called, and the container
        /// ends up holding only the holder list.
        /// </summary>
        public ServiceResponse GetDISVerifyUnverify(int vFirmNumber,string coption, string dFromDate, string dToDate)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mContainer = null;
            DISVerifyUnverifyDAL mDISVerifyUnverifyDAL = null;
            List<Model.Masters.DISVerifyUnverifySC> mlistDIS = null;
            List<Model.Masters.POADetailsSC> mlistpoadetails = null;
            mContainer = new ListContainer();
            mDISVerifyUnverifyDAL = new DISVerifyUnverifyDAL(CurrUserObj);
            mDISVerifyUnverifyDAL.GetDISVerifyUnverify(vFirmNumber, coption, dFromDate, dToDate, delegate(DbDataReader vReader)
            {
                mlistDIS = FillDISVeriFyUnVerify(vReader);
                // Advances to the second result set, so the holder details are read from their own
                // rows and not from the slip set just consumed.
                vReader.NextResult();
                mlistpoadetails = FillPOADetails(vReader);
            });
            if (mlistDIS == null)
            {
                DALException.SendMessage("No Data Found");
            }
            else
            {
                mContainer.AddCollection(mlistDIS);
            }
            // Holder details are optional. An empty second set is simply left out; otherwise it is
            // added after the slip list.
            if (mlistpoadetails != null) mContainer.AddCollection(mlistpoadetails);
            
            mServiceResponse = BLLCompressor.Serialize(ref mContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Same flow for slips of power-of-attorney holders, but with a single result set, so at
        /// most one list reaches the container.
        /// </summary>
        public ServiceResponse GetPOADISVerifyUnverify(int vFirmNumber, string coption, string dFromDate, string dToDate)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mContainer = new ListContainer();
            DISVerifyUnverifyDAL mDISVerifyUnverifyDAL = null;
            List<Model.Masters.DISVerifyUnverifySC> mlistPOADIS = null;
            mDISVerifyUnverifyDAL = new DISVerifyUnverifyDAL(CurrUserObj);
            mDISVerifyUnverifyDAL.GetPOADISVerifyUnverify(vFirmNumber, coption, dFromDate, dToDate, delegate(DbDataReader vReader)
            {
                mlistPOADIS = FillPOADISVerifyUnverify(vReader);
            });
            if (mlistPOADIS == null)
            {
                DALException.SendMessage("No Data Found");
            }
            else
            {
                mContainer.AddCollection(mlistPOADIS);
            }

            mServiceResponse = BLLCompressor.Serialize(ref mContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// The uploaded file name is replaced by whatever UploadFileBLL.GenerateCSVFile returns,
        /// and that name, not the original, goes to the data layer.
        /// </summary>
        public string SaveDISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {
            string mReturnResult = string.Empty;
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            DISVerifyUnverifyDAL mDISVerifyUnverifyDAL = new DISVerifyUnverifyDAL(CurrUserObj);
            mReturnResult = mDISVerifyUnverifyDAL.SaveDISVerifyUnverify(vFirmNumber,vICFileName,vWindowTypeString);
            return mReturnResult;

        }

        /// <summary>
        /// Power-of-attorney counterpart of SaveDISVerifyUnverify, with the same file conversion
        /// step; only the data-layer call differs.
        /// </summary>
        public string SavePOADISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {
            string mReturnResult = string.Empty;
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            DISVerifyUnverifyDAL mDISVerifyUnverifyDAL = new DISVerifyUnverifyDAL(CurrUserObj);
            mReturnResult = mDISVerifyUnverifyDAL.SavePOADISVerifyUnverify(vFirmNumber, vICFileName, vWindowTypeString);
            return mReturnResult;
        }

        /// <summary>
        /// Returns null, not an empty list, when the set has no rows, and callers test for null to
        /// decide whether anything was found. Otherwise it maps each row to one slip using the
        /// upper-case column names.
        /// </summary>
        private List<Model.Masters.DISVerifyUnverifySC> FillDISVeriFyUnVerify(DbDataReader vReader)
        {
            List<Model.Masters.DISVerifyUnverifySC> mList = null;
            if (!vReader.HasRows) return null;

            mList = vReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.DISVerifyUnverifySC()
            {

                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DISSUEDATE = ReaderHelper.GetDateTime(dr, "DISSUEDON"),
                NBOOKNO = ReaderHelper.GetInt64(dr, "NBOOKNUMBER"),
                CSLIPNO = ReaderHelper.GetString(dr, "CSLIPNO"),
                NSTARTCHEQUENO = ReaderHelper.GetInt64(dr, "NSTARTCHEQUENO"),
                NENDCHEQUENO = ReaderHelper.GetInt64(dr, "NENDCHEQUENO"),
                NTOTALCHEQUES = ReaderHelper.GetInt32(dr, "NTOTALCHEQUES"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
               

            }).ToList();
            return mList;

        }

        /// <summary>
        /// Maps the holder-detail rows, one object per row. It returns null on an empty set, which
        /// GetDISVerifyUnverify uses to skip the list.
        /// </summary>
        private List<Model.Masters.POADetailsSC> FillPOADetails(DbDataReader vReader)
        {
            List<Model.Masters.POADetailsSC> mList = null;
            if (!vReader.HasRows) return null;

            mList = vReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.POADetailsSC()
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                NHOLDER = ReaderHelper.GetInt32(dr, "NHOLDER"),
            }).ToList();
            return mList;

        }


        /// <summary>
        /// Reuses the client slip model for holder slips. The master holder id is stored in
        /// CCLIENTBOID and the account name in CCLIENTNAME, so both lists have one shape. Column
        /// names are read in lower case here.
        /// </summary>
        private List<Model.Masters.DISVerifyUnverifySC> FillPOADISVerifyUnverify(DbDataReader vReader)
        {
            List<Model.Masters.DISVerifyUnverifySC> mList = null;
            if (!vReader.HasRows) return null;

            mList = vReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.DISVerifyUnverifySC()
            {

                CCLIENTBOID = ReaderHelper.GetString(dr, "cmasterpoaid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "caccountname"),
                DISSUEDATE = ReaderHelper.GetDateTime(dr, "dissuedon"),
                NBOOKNO = ReaderHelper.GetInt64(dr, "nbooknumber"),
                CSLIPNO = ReaderHelper.GetString(dr, "cslipno"),
                NSTARTCHEQUENO = ReaderHelper.GetInt64(dr, "nstartchequeno"),
                NENDCHEQUENO = ReaderHelper.GetInt64(dr, "nendchequeno"),
                NTOTALCHEQUES = ReaderHelper.GetInt32(dr, "ntotalcheques"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                CSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                COPERATOR = ReaderHelper.GetString(dr, "coperator"),


            }).ToList();
            return mList;

        }

    }
}
