/*
 * Builds the data for the POA master screen and saves POA master records through POAMasterDAL.
 * GetPOAMasterDetails makes two DAL calls, and each passes a callback that walks a reader with
 * several result sets in a fixed order. For each set the callback fills one list or named combo
 * box source and adds it to a single indexed ListContainer, which is then serialized.
 * SavePOAMasterDetails uploads any images and replaces file names on the passed model with
 * generated CSV names before the DAL save. CheckRefNo sends a firm number and internal reference
 * number to the DAL and returns its integer.
 */
namespace BLL.Masters
{
    using static DAL.DALBase;
    using DAL.Masters;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using BelmeRa.Model.Masters.Client;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;

    public sealed class POAMasterBLL
    {
        private UserSC CurrUserObj { get; set; }
        public POAMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetPOAMasterDetails(int vFirmNumber, string vCMASTERPOAID)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Indexing is switched on because several combo box sources below are added under
            // string keys such as "OCCUPATION" and "STATE", mixed with unkeyed lists.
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
            POAMasterDAL mPOAMstrDAL = new POAMasterDAL(CurrUserObj);
            // The callback reads ten result sets in this order: POA master rows, statuses,
            // sub-statuses, the occupation, statement, category and state combos, authorised
            // signatories, the sign status combo, then products. A NextResult call follows each
            // read, so the procedure's set order must match this sequence exactly, or every later
            // set is read into the wrong model.
            mPOAMstrDAL.GetPOAMAsterDetails(vFirmNumber, (vReader) =>
            {
                mMasterPOASC = FillMasterPOASC(vReader);
                mListContainer.Add(mMasterPOASC);
                vReader.NextResult();

                mStatusSC = ClientBLL.FillStatusSC(vReader);
                mListContainer.Add(mStatusSC);
                vReader.NextResult();

                mSubStatusSC = ClientBLL.FillSubStatusSC(vReader);
                mListContainer.Add(mSubStatusSC);
                vReader.NextResult();

                // Each FillComboBoxSource call names two columns of its result set, and the last
                // argument is false for every combo filled in this method.
                mOccupation = BLLHelper.FillComboBoxSource(vReader, "CCUSTOMEROCCUPATIONTYPE", "CCDSLOCCUPATION", false);
                mListContainer.Add("OCCUPATION", mOccupation);
                vReader.NextResult();

                mStatement = BLLHelper.FillComboBoxSource(vReader, "CSTATEMENTDESCRIPTION", "CCDSLSTATEMENTFREQUENCT", false);
                mListContainer.Add("STATEMENT", mStatement);
                vReader.NextResult();

                mCategory = BLLHelper.FillComboBoxSource(vReader, "CCATDESC", "CODE", false);
                mListContainer.Add("CATEGORY", mCategory);
                vReader.NextResult();

                mState = BLLHelper.FillComboBoxSource(vReader, "CSTATENAME", "CODE", false);
                mListContainer.Add("STATE", mState);
                vReader.NextResult();


                List<BOAutorisedSignatorySC> mBOAutorisedSignatorySC = ClientBLL.FillBOAutorisedSignatorySC(vReader);
                mListContainer.Add(mBOAutorisedSignatorySC);
                vReader.NextResult();

                mSignStatus = BLLHelper.FillComboBoxSource(vReader, "CSIGNSTATUS", "NORDER", false);
                mListContainer.Add("SIGN", mSignStatus);
                vReader.NextResult();

                // Products are the last set read, so no NextResult follows.
                mProductSC = ClientBLL.FillProductSC(vReader);
                mListContainer.Add(mProductSC);
            });
            // A second DAL call, keyed by vCMASTERPOAID, supplies three more sets in order:
            // clearing member details, the "POAType" combo and the "POAMapping" combo. They are
            // added to the same container after everything from the first call.
            mPOAMstrDAL.GetPOAComboDetails(vFirmNumber, vCMASTERPOAID, vReader =>
            {
                mPOACMDetailsList = FillPOACMDetailsSC(vReader);
                mListContainer.Add(mPOACMDetailsList);
                vReader.NextResult();

                mListContainer.Add("POAType", BLLHelper.FillComboBoxSource(vReader, "CPOATYPEDESC", "CMASTERPOATYPE", false));
                vReader.NextResult();

                mListContainer.Add("POAMapping", BLLHelper.FillComboBoxSource(vReader, "CMAPDESC", "NMAPPINGFLAG", false));
            });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        public int CheckRefNo(int vFirnumber, string vPOAinternalRefNo)
        {
            int vResult;
            POAMasterDAL mPOAMstrDAL = new POAMasterDAL(CurrUserObj);
            vResult = mPOAMstrDAL.CheckRefNo(vFirnumber, vPOAinternalRefNo);
            return vResult;
        }
        public string SavePOAMasterDetails(MasterPOASC vMasterPOASC, string vUact)
        {
            string mResult = null;
            POAMasterDAL mPOAMstrDAL = new POAMasterDAL(CurrUserObj);
            // Images are uploaded before anything is saved. Each key is cut at its first '|' and
            // only the part before it is passed to UploadPOAImage, so "x.jpg|2" gives "x.jpg", and
            // a key with no '|' is passed whole.
            if (vMasterPOASC.POAImages != null)
            {
                foreach (KeyValuePair<string, byte[]> mKeyValuePair in vMasterPOASC.POAImages)
                {
                    UploadFileBLL.UploadPOAImage(mKeyValuePair.Key.Split('|')[0], mKeyValuePair.Value, false);
                }
            }
            // CPOATYPE must not be null here, since Equals is called on it. Only types "C" and "D"
            // have CCMIDFILENAME replaced by a generated CSV name, while cfilename below is
            // replaced for every type.
            if (vMasterPOASC.CPOATYPE.Equals("C") || vMasterPOASC.CPOATYPE.Equals("D"))
            {
                vMasterPOASC.CCMIDFILENAME = UploadFileBLL.GenerateCSVFile(vMasterPOASC.CCMIDFILENAME);
            }
            vMasterPOASC.cfilename = UploadFileBLL.GenerateCSVFile(vMasterPOASC.cfilename);
            // The DAL receives the model with its file names already replaced, and its string
            // result is returned unchanged.
            mResult = mPOAMstrDAL.SavePOAMasterDetails(vMasterPOASC, vUact);
            return mResult;
        }
        private List<MasterPOASC> FillMasterPOASC(DbDataReader vDbDataReader)
        {
            List<MasterPOASC> mMasterPOASC = null;
            if (!vDbDataReader.HasRows) return null;
            // Two properties come from columns with different names: CPOATYPE is read from
            // CMASTERPOATYPE and NPOAMAPPINGFLAG from NMAPPINGFLAG. An empty reader gives null,
            // not an empty list.
            mMasterPOASC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new MasterPOASC()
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
                CSTATEMENTFREQUENCY = ReaderHelper.GetString(dr, "CSTATEMENTFREQUENCY"),
                CCONFIRMATIONWAIVED = ReaderHelper.GetString(dr, "CCONFIRMATIONWAIVED"),
                NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                CCUSTOMERSUBSTATUSCODE = ReaderHelper.GetString(dr, "CCUSTOMERSUBSTATUSCODE"),
                CMIDDLENAME = ReaderHelper.GetString(dr, "CMIDDLENAME"),
                CLASTNAME = ReaderHelper.GetString(dr, "CLASTNAME"),
                CSUFFIX = ReaderHelper.GetString(dr, "CSUFFIX"),
                CTITLE = ReaderHelper.GetString(dr, "CTITLE"),
                CUSERFIELD4 = ReaderHelper.GetString(dr, "CUSERFIELD4"),
                NUSERFIELD5 = ReaderHelper.GetInt32(dr, "NUSERFIELD5"),
                CCUSTOMEROCCUPATION = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATION"),
                NBATCHNO = ReaderHelper.GetInt32(dr, "NBATCHNO"),
                CSETASDEFAULT = ReaderHelper.GetString(dr, "CSETASDEFAULT"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                CSUBSTATUS = ReaderHelper.GetString(dr, "CSUBSTATUS"),
                CSTATEMENTDESCRIPTION = ReaderHelper.GetString(dr, "CSTATEMENTDESCRIPTION"),
                CCUSTOMEROCCUPATIONTYPE = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO"),
                CPOATYPE = ReaderHelper.GetString(dr, "CMASTERPOATYPE"),
                NPOAMAPPINGFLAG = ReaderHelper.GetInt32(dr, "NMAPPINGFLAG")
            })).ToList();
            return mMasterPOASC;
        }
        private List<POACMDetailsSC> FillPOACMDetailsSC(DbDataReader vDbDataReader)
        {
            List<POACMDetailsSC> mPOACMDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Metadata and cMapCmId both come from CMAPCMID and are true only when it equals "Y"
            // exactly, so "y" or "N" gives false. CUNIFIEDSETTACCOUNT is read from the CCMBOID
            // column.
            mPOACMDetailsSC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new POACMDetailsSC()
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                NCLEARINGHOUSEID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                Metadata = ReaderHelper.GetString(dr, "CMAPCMID") == "Y" ? true : false,
                CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CCMBOID"),
                cMapCmId = ReaderHelper.GetString(dr, "CMAPCMID") == "Y" ? true : false
            })).ToList();
            return mPOACMDetailsSC;
        }
    }
}
