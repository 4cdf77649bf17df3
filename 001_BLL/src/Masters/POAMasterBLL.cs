/*
 * Loads, checks and saves power-of-attorney holder records through POAMasterDAL, which is built on
 * each call with the user given to the constructor. The load runs two DAL queries. Their callbacks
 * walk several result sets in a fixed order with NextResult and fill one ListContainer with POA
 * rows, status and product lists and keyed combo-box sources; the container is then compressed
 * into a ServiceResponse. The save first uploads any attached images and replaces the file-name
 * fields through UploadFileBLL, then passes the record to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using DAL.ATMDAL;
using Bse.Helper;
using DAL.Masters;
using Model.Masters;
using BLL.Masters;
using System.Data.Common;
using DAL.DALBase;
using Model.Maker_Checker;
using Model.Authentication;
using Model.Masters.Client;



namespace BLL.Masters
{
    public sealed class POAMasterBLL
    {
        #region Method Variable

        private UserSC CurrUserObj { get; set; }

        #endregion
        #region Constructor

        public POAMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion
        #region Method
        ///<summary>
        ///To Get POA Master Details
        ///</summary>
        /// <returns ></returns>
        public ServiceResponse GetPOAMasterDetails(int vFirmNumber, string vCMASTERPOAID)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = new ListContainer();
            mListContainer.AllowIndexing = true;
            List<MasterPOASC> mMasterPOASC = null;
            List<ProductSC> mProductSC = null;
            List<StatusSC> mStatusSC = null;
            List<SubStatusSC> mSubStatusSC = null;
            ComboBoxSource mOccupation = null;
            ComboBoxSource mStatement = null;
            ComboBoxSource mCategory = null;
            ComboBoxSource mState = null;
            ComboBoxSource mSignStatus = null;
            List<POACMDetailsSC> mPOACMDetailsList = null;

            POAMasterDAL mMasterPOADAL = new POAMasterDAL(CurrUserObj);
            // The result must hold ten sets in exactly this order: POA rows, status, sub-status,
            // occupation, statement frequency, category, state, authorised signatories, sign
            // status and products. Each Fill reads the current set and NextResult moves to the
            // next one. Adding, removing or reordering a set in the query would shift every later
            // mapping. Only vFirmNumber filters this query.
            mMasterPOADAL.GetPOAMAsterDetails(vFirmNumber, delegate (DbDataReader vReader)
            {
                mMasterPOASC = FillMasterPOASC(vReader);
                // The Add calls run in reading order, which fixes the order of entries the client
                // receives.
                mListContainer.Add(mMasterPOASC);
                vReader.NextResult();

                mStatusSC = ClientBLL.FillStatusSC(vReader);
                mListContainer.Add(mStatusSC);
                vReader.NextResult();

                mSubStatusSC = ClientBLL.FillSubStatusSC(vReader);
                mListContainer.Add(mSubStatusSC);
                vReader.NextResult();

                // Each combo source pairs a text column with a code column. The same pair is read
                // for each POA row in FillMasterPOASC, so a row's code can be matched to this
                // list; statement uses CSTATEMENTDESCRIPTION and NSTATEMENTFREQUENCY the same way.
                mOccupation = BLLHelper.FillComboBoxSource(vReader, "CCUSTOMEROCCUPATIONTYPE", "NCUSTOMEROCCUPATION", false);
                mListContainer.Add("OCCUPATION", mOccupation);
                vReader.NextResult();

                mStatement = BLLHelper.FillComboBoxSource(vReader, "CSTATEMENTDESCRIPTION", "NSTATEMENTFREQUENCY", false);
                mListContainer.Add("STATEMENT", mStatement);
                vReader.NextResult();

                mCategory = BLLHelper.FillComboBoxSource(vReader, "CCATDESC", "CODE", false);
                mListContainer.Add("CATEGORY", mCategory);
                vReader.NextResult();

                mState = BLLHelper.FillComboBoxSource(vReader, "CSTATENAME", "CODE", false);
                mListContainer.Add("STATE", mState);
                vReader.NextResult();

                List<BOAutorisedSignatorySC> mSignatoryList = ClientBLL.FillBOAutorisedSignatorySC(vReader);
                mListContainer.Add(mSignatoryList);
                vReader.NextResult();

                mSignStatus = BLLHelper.FillComboBoxSource(vReader, "CSIGNSTATUS", "NORDER", false);
                mListContainer.Add("SIGN", mSignStatus);
                vReader.NextResult();

                // This is the last set of this query, so no NextResult follows.
                mProductSC = ClientBLL.FillProductSC(vReader);
                mListContainer.Add(mProductSC);
            });

            // A second round trip, the only place vCMASTERPOAID is used, adds the clearing-member
            // rows and the POAType and POAMapping sources to the same container after everything
            // above. Those sources use CMASTERPOATYPE and NMAPPINGFLAG, which FillMasterPOASC
            // stores in CPOATYPE and NPOAMAPPINGFLAG.
            mMasterPOADAL.GetPOAComboDetails(vFirmNumber, vCMASTERPOAID, delegate (DbDataReader vReader)
            {
                mPOACMDetailsList = FillPOACMDetailsSC(vReader);
                mListContainer.Add(mPOACMDetailsList);
                vReader.NextResult();

                ComboBoxSource mPoaTypeSC = BLLHelper.FillComboBoxSource(vReader, "CPOATYPEDESC", "CMASTERPOATYPE", false);
                mListContainer.Add("POAType", mPoaTypeSC);
                vReader.NextResult();

                ComboBoxSource mPoaMappingSC = BLLHelper.FillComboBoxSource(vReader, "CMAPDESC", "NMAPPINGFLAG", false);
                mListContainer.Add("POAMapping", mPoaMappingSC);
            });

            // Serialization happens only after both queries have added their entries.
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }


        ///<summary>
        ///To  Check POA Ref no
        ///</summary>
        /// <returns ></returns>
        public int CheckRefNo(int vFirnumber, string vPOAinternalRefNo)
        {
            // Returns the DAL's integer unchanged; nothing is interpreted here.
            int mResult = 0;
            POAMasterDAL mMasterPOADAL = new POAMasterDAL(CurrUserObj);
            mResult = mMasterPOADAL.CheckRefNo(vFirnumber, vPOAinternalRefNo);
            return mResult;
        }

        ///<summary>
        ///To Save POAMaster details 
        ///</summary>
        /// <returns >Success or Failure</returns>
        public string SavePOAMasterDetails(MasterPOASC vMasterPOASC, String vUact)
        {
            String mResult = null;
            POAMasterDAL mMasterPOADAL = new POAMasterDAL(CurrUserObj);
            // Images are written before the record is saved. Each dictionary key is cut at the
            // first '|', so a key "sign1.jpg|2" uploads as "sign1.jpg", and a key without '|' is
            // used whole.
            if (vMasterPOASC.POAImages != null)
            {
                foreach (KeyValuePair<string, byte[]> vImage in vMasterPOASC.POAImages)
                {
                    String mImageName = vImage.Key.Split('|')[0];
                    UploadFileBLL.UploadPOAImage(mImageName, vImage.Value, false);
                }
            }
            // CPOATYPE must not be null here, since Equals is called on it. Only the exact value
            // "C" also routes CCMIDFILENAME through GenerateCSVFile, while cfilename is routed
            // every time.
            if (vMasterPOASC.CPOATYPE.Equals("C"))
            {
                vMasterPOASC.CCMIDFILENAME = UploadFileBLL.GenerateCSVFile(vMasterPOASC.CCMIDFILENAME);
            }
            vMasterPOASC.cfilename = UploadFileBLL.GenerateCSVFile(vMasterPOASC.cfilename);
            // The DAL receives the object with the replaced file-name fields and returns its
            // result string as is.
            mResult = mMasterPOADAL.SavePOAMasterDetails(vMasterPOASC, vUact);

            return mResult;
        }



        /// <summary>
        /// To filled the Master POA Values
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private List<Model.Masters.MasterPOASC
            > FillMasterPOASC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.MasterPOASC> a = null;
            // An empty first result gives null, which GetPOAMasterDetails passes to the container
            // as is.
            if (!vDbDataReader.HasRows) { return null; }
            // CPOATYPE and NPOAMAPPINGFLAG are read from columns with other names, CMASTERPOATYPE
            // and NMAPPINGFLAG, which are the code columns of the POAType and POAMapping combos.
            a = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new MasterPOASC
                 {
                     CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                     CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                     CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                     CPOAINTERNALREFID = ReaderHelper.GetString(dr, "CPOAINTERNALREFID"),
                     NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                     CPANNUMBER = ReaderHelper.GetString(dr, "CPANNUMBER"),
                     CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                     CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                     CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                     CCITY = ReaderHelper.GetString(dr, "CCITY"),
                     CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                     CCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                     CPIN = ReaderHelper.GetString(dr, "CPIN"),
                     CTELEPHONE = ReaderHelper.GetString(dr, "CTELEPHONE"),
                     CFAX = ReaderHelper.GetString(dr, "CFAX"),
                     CEMAIL = ReaderHelper.GetString(dr, "CEMAIL"),
                     CSIGNSCANNED = ReaderHelper.GetString(dr, "CSIGNSCANNED"),
                     CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                     NNUMBEROFSIGNS = ReaderHelper.GetInt32(dr, "NNUMBEROFSIGNS"),
                     CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                     NSTATEMENTFREQUENCY = ReaderHelper.GetInt32(dr, "NSTATEMENTFREQUENCY"),
                     CCONFIRMATIONWAIVED = ReaderHelper.GetString(dr, "CCONFIRMATIONWAIVED"),
                     NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                     NCUSTOMERSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSUBSTATUSCODE"),
                     CMIDDLENAME = ReaderHelper.GetString(dr, "CMIDDLENAME"),
                     CLASTNAME = ReaderHelper.GetString(dr, "CLASTNAME"),
                     CSUFFIX = ReaderHelper.GetString(dr, "CSUFFIX"),
                     CTITLE = ReaderHelper.GetString(dr, "CTITLE"),
                     CUSERFIELD4 = ReaderHelper.GetString(dr, "CUSERFIELD4"),
                     NUSERFIELD5 = ReaderHelper.GetInt32(dr, "NUSERFIELD5"),
                     NCUSTOMEROCCUPATION = ReaderHelper.GetInt32(dr, "NCUSTOMEROCCUPATION"),
                     NBATCHNO = ReaderHelper.GetInt32(dr, "NBATCHNO"),
                     CSETASDEFAULT = ReaderHelper.GetString(dr, "CSETASDEFAULT"),
                     NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                     CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                     CSUBSTATUS = ReaderHelper.GetString(dr, "CSUBSTATUS"),
                     CSTATEMENTDESCRIPTION = ReaderHelper.GetString(dr, "CSTATEMENTDESCRIPTION"),
                     CCUSTOMEROCCUPATIONTYPE = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                     NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO"),
                     CPOATYPE = ReaderHelper.GetString(dr, "CMASTERPOATYPE"),
                     NPOAMAPPINGFLAG = ReaderHelper.GetInt32(dr, "NMAPPINGFLAG")

                 }).ToList();
            return a;
        }

        /// <summary>
        /// To filled the POACMDetails SC Values
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private List<Model.Masters.Client.POACMDetailsSC> FillPOACMDetailsSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.Client.POACMDetailsSC> a = null;
            // No rows gives null, as with the other Fill methods here.
            if (!vDbDataReader.HasRows) { return null; }
            // Metadata is true only when CMAPCMID equals "Y" exactly. The comparison is
            // case-sensitive, so "y" or null give false. CUNIFIEDSETTACCOUNT is filled from
            // CCMBOID.
            a = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new POACMDetailsSC
                 {
                     CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                     NCLEARINGHOUSEID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                     CCMID = ReaderHelper.GetString(dr, "CCMID"),
                     Metadata = ReaderHelper.GetString(dr, "CMAPCMID") == "Y" ? true : false,
                     CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                     NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                     CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CCMBOID")

                 }).ToList();
            return a;
        }
        #endregion
    }
}
