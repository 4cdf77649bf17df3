/*
 * Client account maintenance for a firm. Each public method builds a ClientDAL (or calls
 * DALBussinessHelper) with the current user. The data layer runs its query and hands a reader or
 * DataSet back, mostly through a callback, and the rows are mapped into model objects and
 * serialized by BLLCompressor into a ServiceResponse. Saving first rewrites every non-blank
 * attached import file name through UploadFileBLL, so the data layer only sees the rewritten
 * names. The private Fill helpers at the end turn one client row into fourteen named container
 * sections and mask phone, tax ID and e-mail unless the disable flag is exactly "Y". Results built
 * inside callbacks stay null when the callback is not run or the helper finds nothing, and that
 * null is what gets serialized.
 */
#region User Defined NameSpace
using System;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Authentication;
using Model.Masters.Client;
using System.Data;
using DAL;
using Model.Masters;
#endregion

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        /// <summary>
        /// Current user handed to every ClientDAL and DALBussinessHelper call; GetRevertDetails
        /// also reads LoginName from it, so it has to be set before any public method is called.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        #region Fill Signature

        /// <summary>
        /// Reads the PSCANNEDIMAGE column through ReaderHelper.Single and has BLLConverter turn
        /// that value into JPEG-encoded bytes.
        /// </summary>
        private byte[] FillBOSignature(DbDataReader vDbDataReader)
        {
            byte[] mPScannedImage = ReaderHelper.Single(vDbDataReader,
                                              dr => BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], ImageFormat.Jpeg));
            return mPScannedImage;
        }
        #endregion
        #region GetDefaultOnAdd

        public ServiceResponse GetDefaultOnAdd(int vFirmNumber)
        {
            ServiceResponse mResponse = new ServiceResponse();
            List<string> mstr = new List<string>();
            ClientDAL dal = new ClientDAL(CurrUserObj);
            // The data layer's single default string is wrapped in a one-element list, so the
            // caller always receives a serialized list rather than a bare string.
            mstr.Add(dal.GetDefaultOnAdd(vFirmNumber));
            mResponse = BLLCompressor.Serialize(mstr);
            return mResponse;
        }
        #endregion
        #region CheckInternalRefNo

        public ServiceResponse CheckInternalRefNo(int vFirmNumber, string vIntRefNo)
        {
            ServiceResponse mResponse = null;
            ClientBaseSC mClientBaseSC = null;
            ClientDAL mBusinesslayer = new ClientDAL(CurrUserObj);
            // The data layer passes its reader to this callback; if it is never invoked,
            // mClientBaseSC stays null and null is serialized.
            mBusinesslayer.CheckInternalRefNo(vFirmNumber, vIntRefNo, reader =>
            {
                   // FillIntRefFirstHolderSC returns null for an empty reader, so an unknown
                   // internal reference number also yields a null payload.
                   mClientBaseSC = FillIntRefFirstHolderSC(reader);
            });
            mResponse = BLLCompressor.Serialize(ref mClientBaseSC);
            return mResponse;
        }
        #endregion
        #region IsValidPanCard

        public ServiceResponse IsValidPanCard(int vFirmNumber, string vPanCardNumber)
        {
            ServiceResponse mResponse = null;
            ClientPanCardSC mClientPanCardSC = null;
            // The helper runs the tax ID lookup and passes its reader here; only the first row is
            // read and any later rows are ignored.
            DALBussinessHelper.IsValidPanCard(vFirmNumber, vPanCardNumber, CurrUserObj, reader =>
            {
                if (reader.Read())
                {
                    // Columns map by name, with cvalue going to CPANCARDNO and cmapin to CMAPEN;
                    // when no row comes back the object stays null and null is serialized.
                    mClientPanCardSC = new ClientPanCardSC()
                    {
                        CPANCARDNO = ReaderHelper.GetString(reader, "cvalue"),
                        CNAME = ReaderHelper.GetString(reader, "cname"),
                        CMAPEN = ReaderHelper.GetString(reader, "cmapin"),
                        NPAN = ReaderHelper.GetInt32(reader, "npan"),
                        NSTATUSCODE = ReaderHelper.GetInt32(reader, "nstatuscode"),
                        NVALID = ReaderHelper.GetInt32(reader, "nvalid"),
                    };
                }
            });

            mResponse = BLLCompressor.Serialize(mClientPanCardSC);
            return mResponse;
        }
        #endregion
        #region SaveClientDetails

        public string SaveClientDetails(ClientParamSC vClientParamSC, int vFirmNumber, string vUact)
        {
            string mResponse = null;
            ClientDAL Mlayer = new ClientDAL(CurrUserObj);
            // The import file names must be rewritten before the save, because the data layer
            // receives the parameter object exactly as GenerateCSVFile leaves it; that method
            // changes the same instance in place and returns it.
            vClientParamSC = GenerateCSVFile(vClientParamSC);
            // The data layer's string result is returned as it is; unlike the other public
            // methods, nothing is serialized on this path.
            mResponse = Mlayer.SaveClientDetails(vClientParamSC, vFirmNumber, vUact);
            return mResponse;
        }
        #endregion
        /// <summary>
        /// Each import field that holds text is replaced by the name UploadFileBLL.GenerateCSVFile
        /// returns for it; null, empty or whitespace-only fields are skipped and reach the data
        /// layer unchanged.
        /// </summary>
        private ClientParamSC GenerateCSVFile(ClientParamSC vClientParamSC)
        {
            //KYC Image/Document Import
             if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName1) == false)//Coming Info File Name
            {
                // Most fields pass a target name built from a fixed prefix plus
                // DefaultValue.NewFileName; the first import, for example, uses the CLFESS prefix.
                vClientParamSC.iCImportFileName1 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName1, "CLFESS" + DefaultValue.NewFileName);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName2) == false)//Coming Info File Name
            {
                // Imports 2 and 3 call the overload without a target name, so their resulting name
                // comes from UploadFileBLL alone.
                vClientParamSC.iCImportFileName2 =
                    UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName2);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName3) == false)//Coming Info File Name
            {
                vClientParamSC.iCImportFileName3 =
                    UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName3);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName4) == false)//Coming Info File Name
            {
                vClientParamSC.iCImportFileName4 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName4, "CLISMS" + DefaultValue.NewFileName);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName5) == false)//Coming Info File Name
            {
                vClientParamSC.iCImportFileName5 =
                    UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName5, "CLASNM" + DefaultValue.NewFileName);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName6) == false)//Coming Info File Name
            {
                vClientParamSC.iCImportFileName6 =
                    UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName6, "AEMAIL" + DefaultValue.NewFileName);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName7) == false)//Coming Info File Name
            {
                vClientParamSC.iCImportFileName7 =
                    UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName7, "ACTPOA" + DefaultValue.NewFileName);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName8) == false)//Coming Info File Name
            {
                vClientParamSC.iCImportFileName8 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName8, "KRAADDINFO" + DefaultValue.NewFileName);
            }
            // The nominee and nominee guardian detail fields go through the same rewrite as the
            // numbered imports, each with its own prefix.
            if (string.IsNullOrWhiteSpace(vClientParamSC.CNOMINEE2ANDNOMINEE3DETAILS) == false)//Coming Info File Name
            {
                vClientParamSC.CNOMINEE2ANDNOMINEE3DETAILS = UploadFileBLL.GenerateCSVFile(vClientParamSC.CNOMINEE2ANDNOMINEE3DETAILS, "Nominee" + DefaultValue.NewFileName);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS) == false)//Coming Info File Name
            {
                vClientParamSC.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS = UploadFileBLL.GenerateCSVFile(vClientParamSC.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS, "NomineeGuardian" + DefaultValue.NewFileName);
            }
            if (string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName10) == false)//Coming Info File Name
            {
                vClientParamSC.iCImportFileName10 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName10, "CLUCC" + DefaultValue.NewFileName);
             } 
            // Returns the same instance that came in, now carrying the rewritten names.
            return vClientParamSC;
        }
        #region To Get Bank Details

        public ServiceResponse GetBankDetails()
        {
            ServiceResponse mResponse = null;
            ClientDAL mLayer = new ClientDAL(CurrUserObj);
            BankMasterSC mBankMasterSC = null;
            // The previous mBankMasterSC, null at first, is passed back into
            // GetGlobalArrayBankIfscList, and whatever that helper returns replaces it and becomes
            // the serialized result.
            mLayer.GetBankDetails(reader =>
                 {
                     mBankMasterSC = GetGlobalArrayBankIfscList(reader, mBankMasterSC);
                 });
            mResponse = BLLCompressor.Serialize(mBankMasterSC);
            return mResponse;
        }
        #endregion
        #region To Check Bank Details

        public ServiceResponse CheckBankDetails(BankMasterSC vBankMasterSC)
        {
            ServiceResponse mResponse = null;
            ClientDAL mLayer = new ClientDAL(CurrUserObj);
            BankMasterSC mBankMasterSC = null;
            mLayer.CheckBankDetails(vBankMasterSC, reader =>
            {
                // ReaderHelper.Single maps the reader with FillmBankMasterSC to give one
                // BankMasterSC for the bank details that were passed in.
                mBankMasterSC = ReaderHelper.Single(reader, FillmBankMasterSC);
            });
            mResponse = BLLCompressor.Serialize(mBankMasterSC);
            return mResponse;
        }
        #endregion
        #region To Get Reason Code

        public ServiceResponse GetResonCode()
        {
            ServiceResponse mResponse = null;
            ClientDAL mLayer = new ClientDAL(CurrUserObj);
            HolderDetailSC mHolderDetailSC = null;
            mLayer.GetResonCode(reader =>
                {
                    // Same pattern as the bank list: the current value is passed into
                    // GetReasonCode and replaced by its return, starting from null.
                    mHolderDetailSC = GetReasonCode(reader, mHolderDetailSC);
                });
            mResponse = BLLCompressor.Serialize(mHolderDetailSC);
            return mResponse;
        }
        #endregion
        #region To Check Reason Code

        public ServiceResponse CheckReasonCode(HolderDetailSC vHolderDetailSC)
        {
            ServiceResponse mResponse = null;
            ClientDAL mLayer = new ClientDAL(CurrUserObj);
            HolderDetailSC mHolderDetailSC = null;
            mLayer.CheckReasonCode(vHolderDetailSC, reader =>
                {
                    // ReaderHelper.Single with FillholderDetailSC yields one HolderDetailSC; if
                    // the callback is never run, null is serialized.
                    mHolderDetailSC = ReaderHelper.Single(reader, FillholderDetailSC);
                });
            mResponse = BLLCompressor.Serialize(mHolderDetailSC);
            return mResponse;
        }
        #endregion
        #region GetRevertDetails

        public ServiceResponse GetRevertDetails(int vFirmNumber, string vClientBOID, string vOption, string vRevertStatus)
        {
            ServiceResponse mResponse = null;
            string lvOption = vOption;
            ListContainer mContainer = new ListContainer();
            ClientDAL mLayer = new ClientDAL(CurrUserObj);
            string lcLoginUser = CurrUserObj.LoginName;
            // The container created above is what gets serialized if the callback never runs.
            mLayer.GetRevertDetails(vFirmNumber, vClientBOID, lvOption, vRevertStatus, reader =>
              {
                  if (reader.HasRows)
                  {
                      // Only the first row is used, because the loop body ends in break; any later
                      // rows are ignored.
                      while (reader.Read())
                      {
                          // GetGlobalArrayListFromHolder builds a container from the row alone and
                          // replaces the empty one created above. Every later helper takes the
                          // container and returns it, so this call has to stay first or the
                          // earlier sections would be lost.
                          mContainer = GetGlobalArrayListFromHolder(reader);
                          mContainer = GetGlobalArrayListSecondThirdHolder(reader, mContainer);
                          mContainer = GetGlobalArrayListFromNominee(reader, mContainer);
                          mContainer = GetGlobalArrayListFromNominee1(reader, mContainer);
                          mContainer = GetGlobalArrayListFromNominee2(reader, mContainer);
                          mContainer = GetGlobalArrayListFromMinor(reader, mContainer);
                          mContainer = GetGlobalArrayListFromClientBOFirst(reader, mContainer);
                          mContainer = GetGlobalArrayListFromClientBOSecond(reader, mContainer);
                          mContainer = GetGlobalArrayListFromClientBOThird(reader, mContainer);
                          mContainer = GetGlobalArrayListFromClientBOFourth(reader, mContainer);
                          mContainer = GetGlobalArrayListFromGetKRADetails(reader, mContainer);
                          mContainer = GetGlobalArrayListFromKRANonind(reader, mContainer);
                          mContainer = GetGlobalArrayListFromCentralKYC(reader, mContainer);
                          // The POA guardian helper is the only one that also needs the firm
                          // number.
                          mContainer = GetGlobalArrayListForPOAGardian(vFirmNumber, reader, mContainer);
                          break;
                      }
                  }
                  else
                  {
                      // With no rows, the IfEmpty variants are applied in the same order, starting
                      // from the empty container created above, so the section order matches the
                      // branch with data.
                      mContainer = GetGlobalArrayListFromHolderIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListSecondThirdHolderIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromNomineeIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromNominee1IfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromNominee2IfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromMinorIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromClientBOFirstIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromClientBOSecondIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromClientBOThirdIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromClientBOFourthIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromGetKRADetailsIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromKRANonindIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListFromCentralKYCIfEmpty(mContainer);
                      mContainer = GetGlobalArrayListForPOAGardianDetailsIfEmpty(mContainer);
                  }
              });
            // The container is serialized whichever branch ran.
            mResponse = BLLCompressor.Serialize(ref mContainer);
            return mResponse;
        }
        #endregion
        #region  ExportToExcelForClientMasterSetup

        public void ExportToExcelForClientMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER, string vMAINOPTION)
        {
            ClientDAL layer = new ClientDAL(CurrUserObj);
            // The export request goes straight to the data layer and nothing is returned, so its
            // outcome shows only through the data layer's own effects or exceptions.
            layer.ExportToExcelForClientMasterSetup(vCOPTION, vCEXPORTFILENAME, vNFIRMNUMBER, vMAINOPTION);
        }

        #endregion
        #region CheckDuplicateMobileNoAndEmailID

        public ServiceResponse CheckDuplicateMobileNoAndEmailID(int vFirmnumber, string vHELPOPTION, string vEmailOrMoBileNo, string vInternalReferenceNo)
        {
            ServiceResponse mResult = null;
            List<string> mList = null;
            ClientDAL LayerClass = new ClientDAL(CurrUserObj);
            LayerClass.CheckDuplicateMobileNoAndEmailID(vFirmnumber, vHELPOPTION, vEmailOrMoBileNo, vInternalReferenceNo,
                                                   reader =>
                                                   {
                                                       // Both branches call GetAllItemsList and serialize
                                                       // its result the same way, so the answer does not
                                                       // depend on HasRows; mResult stays null only if the
                                                       // data layer never invokes this callback.
                                                       if (reader.HasRows)
                                                       {
                                                           mList = GetAllItemsList(reader, mList);
                                                           mResult = BLLCompressor.Serialize(mList);
                                                       }
                                                       else
                                                       {
                                                           mList = GetAllItemsList(reader, mList);
                                                           mResult = BLLCompressor.Serialize(mList);
                                                       }
                                                   });

            return mResult;
        }
        #endregion
        #region GetMainNomineeDetails

        public ServiceResponse GetMainNomineeDetails(int vFirmNumber, string vClientBOID)
        {
            ServiceResponse mResponse = null;
            DataSet ds = null;
            ListContainer mContainer = new ListContainer();
            ClientModifyMainNomineeDetailsSC mMainNomineeDetails = new ClientModifyMainNomineeDetailsSC();
            List<BOPOAHolderSC> mBOPOAHolder = new List<BOPOAHolderSC>();
            ClientDAL mLayer = new ClientDAL(CurrUserObj);
            // The DataSet must hold at least two tables: Tables[0] with the nominee and guardian
            // names and Tables[1] with the POA holder rows. Indexing a missing table throws.
            ds = mLayer.GetMainNomineeDetails(vFirmNumber, vClientBOID);
            mMainNomineeDetails = FillMainNomineeDetails(ds.Tables[0]);
            mBOPOAHolder = FillBOPOAHolder(ds.Tables[1]);
            // The container holds the nominee details first and the POA holder list second, and
            // anyone reading the response depends on that order.
            mContainer.AddCollection(new object[] { mMainNomineeDetails, mBOPOAHolder });
            mResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mResponse;
        }
        #endregion
        #region FillMainNomineeDetails

        /// <summary>
        /// Maps only the first row, and an empty table gives null through FirstOrDefault. N1NAME to
        /// N3NAME fill the nominee names and NGR1NAME to NGR3NAME fill the guardian names.
        /// </summary>
        private static ClientModifyMainNomineeDetailsSC FillMainNomineeDetails(DataTable mDataTable)
        {
            ClientModifyMainNomineeDetailsSC mData = null;
            mData = (from DataRow dr in mDataTable.Rows
                     select new ClientModifyMainNomineeDetailsSC
                     {
                         CNOMINEE1NAME = BLLConverter.GetString(dr, "N1NAME"),
                         CNOMINEE2NAME = BLLConverter.GetString(dr, "N2NAME"),
                         CNOMINEE3NAME = BLLConverter.GetString(dr, "N3NAME"),
                         CGR1NAME = BLLConverter.GetString(dr, "NGR1NAME"),
                         CGR2NAME = BLLConverter.GetString(dr, "NGR2NAME"),
                         CGR3NAME = BLLConverter.GetString(dr, "NGR3NAME"),
                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     }).FirstOrDefault();
            return mData;
        }
        #endregion
        #region FillBOPOAHolder

        /// <summary>
        /// Maps every row, so an empty table yields an empty list rather than null. DSETUPDATE is
        /// read with TryGetDateTime while DEFFECTIVEFROMDATE uses GetDateTime, so the two dates go
        /// through different converters.
        /// </summary>
        private static List<BOPOAHolderSC> FillBOPOAHolder(DataTable mDataTable)
        {
            List<BOPOAHolderSC> mData = null;
            mData = (from DataRow dr in mDataTable.Rows
                     select new BOPOAHolderSC
                     {
                         NHOLDER = BLLConverter.GetInt32(dr, "NHOLDER"),
                         CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                         CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                         DSETUPDATE = BLLConverter.TryGetDateTime(dr, "DSETUPDATE"),
                         DEFFECTIVEFROMDATE = BLLConverter.GetDateTime(dr, "DEFFECTIVEFROMDATE"),
                     }).ToList();
            return mData;
        }
        #endregion FillBOPOA

        #region FillAll Containers



        /// <summary>
        /// Adds the client's sections to the caller's container under fixed keys; the same fourteen
        /// keys are added whether or not a row exists.
        /// </summary>
        private static void FillClientDetails(DbDataReader vDbDataReader, string ISDISABLEMASK, ref ListContainer vContainer)
        {
            if (vDbDataReader.HasRows)
            {
                // Enumerating a DbDataReader yields one DbDataRecord per row, and the break below
                // keeps only the first client row.
                foreach (DbDataRecord dr in vDbDataReader)
                {
                    // ISDISABLEMASK reaches only the first six fillers; the back office, KRA,
                    // central KYC and POA guardian sections are built without it.
                    vContainer.Add("ClientBaseSC", FillClientBaseSC(dr, ISDISABLEMASK));
                    vContainer.Add("SecondThirdHolderSC", FillSecondThirdHolderSC(dr, ISDISABLEMASK));
                    vContainer.Add("NomineeSC", FillNomineeSC(dr, ISDISABLEMASK));
                    vContainer.Add("NomineeSC2", FillNomineeSC2(dr, ISDISABLEMASK));
                    vContainer.Add("NomineeSC3", FillNomineeSC3(dr, ISDISABLEMASK));
                    vContainer.Add("MinorSC", FillMinorSC(dr, ISDISABLEMASK));
                    vContainer.Add("BackOfficeFirstSC", FillBackOfficeFirstSC(dr));
                    vContainer.Add("BackOfficeSecondSC", FillBackOfficeSecondSC(dr));
                    vContainer.Add("BackOfficeThirdSC", FillBackOfficeThirdSC(dr));
                    vContainer.Add("BackOfficeFourthSC", FillBackOfficeFourthSC(dr));
                    vContainer.Add("KRADetailsSC", FillKRADetailsSC(dr));
                    vContainer.Add("KRANonIndHolderSC", FillKRANonIndHolderSC(dr));
                    vContainer.Add("CKYCDetailsSC", FillCentralKYC(dr));
                    vContainer.Add("POAGardianSC", FillPOAGardianDetails(dr));
                    break;
                }
            }
            else
            {
                // With no row, every key is still added with a null value, so the container has
                // the same keys as for a found client.
                vContainer.Add("ClientBaseSC", null);
                vContainer.Add("SecondThirdHolderSC", null);
                vContainer.Add("NomineeSC", null);
                vContainer.Add("NomineeSC2", null);
                vContainer.Add("NomineeSC3", null);
                vContainer.Add("MinorSC", null);
                vContainer.Add("BackOfficeFirstSC", null);
                vContainer.Add("BackOfficeSecondSC", null);
                vContainer.Add("BackOfficeThirdSC", null);
                vContainer.Add("BackOfficeFourthSC", null);
                vContainer.Add("KRADetailsSC", null);
                vContainer.Add("KRANonIndHolderSC", null);
                vContainer.Add("CKYCDetailsSC", null);
                vContainer.Add("POAGardianSC", null);
            }

        }

        /// <summary>
        /// Maps one client row into ClientBaseSC, then masks the phone, tax ID and e-mail display
        /// fields unless ISDISABLEMASK is exactly "Y". Any other value, null included, leaves
        /// masking on.
        /// </summary>
        private static ClientBaseSC FillClientBaseSC(DbDataRecord dr, string ISDISABLEMASK)
        {
            // Column names are read once so that TryGetInt32 can allow for a missing NFIRMNUMBER
            // column; every other column is read directly.
            string[] mString = ReaderHelper.GetColumnNames(dr);
            string lMaskPhoneNumber = null;
            string lMaskPan = null;
            string lMaskEmailAddress = null;
            // The FORMASK properties read the same columns as the display fields and are never
            // masked, so they keep the original phone, tax ID and e-mail. CDIVIDEND is always "Y",
            // NISDCODE and NISDCODEIIND come from nisdcode1 and nisdcode2, and
            // NCUSTOMERSUBSTATUSCODE repeats NBOSUBSTATUS. NUIDSTATUS is 0 for an empty
            // NUSERDEFINED5 or any length other than four. A four-character value gives its fourth
            // character as a number, so "ABC2" gives 2, and Convert.ToInt32 throws if that
            // character is not a digit.
            ClientBaseSC first = new ClientBaseSC
            {
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mString),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                CCUSTOMERCATEGORY = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORY"),
                CCUSTOMEROCCUPATIONTYPE = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),
                CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                CDPSTATUSDESCRIPTION = ReaderHelper.GetString(dr, "CDPSTATUSDESCRIPTION"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CFREEZACCOUNT = ReaderHelper.GetString(dr, "CFREEZACCOUNT"),
                CSUBSTATUS = ReaderHelper.GetString(dr, "CSUBSTATUS"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                NBOSUBSTATUS = ReaderHelper.GetInt32(dr, "NBOSUBSTATUS"),
                NCUSTOMERCATEGORYCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERCATEGORYCODE"),
                NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO"),
                NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CSTAFFRELATIVE = ReaderHelper.GetString(dr, "CSTAFFRELATIVE"),
                CCLIENTCITY = ReaderHelper.GetString(dr, "CCLIENTCITY"),
                CCLIENTSTATE = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTPINCODE = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                CSUFFIX = ReaderHelper.GetString(dr, "CSUFFIX"),
                CCUSTOMEREDUCATION = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATION"),
                CCUSTOMEREDUCATIONCODE = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATIONCODE"),
                CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CCLIENTADDRESS3"),
                CFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CFATHERHUSBANDNAME"),
                DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                DACCOUNTCLOSINGDATE = ReaderHelper.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                CEMAILADDRESSFORMASK = ReaderHelper.GetString(dr, "CEMAILADDRESS"),

                DDATEOFBIRTH = ReaderHelper.GetNullableDateTime(dr, "DDATEOFBIRTH"),
                NCUSTOMEROCCUPATION = ReaderHelper.GetInt32(dr, "NCUSTOMEROCCUPATION"),
                NSTATEMENTFREQUENCY = ReaderHelper.GetInt32(dr, "NSTATEMENTFREQUENCY"),
                NDIVIDENDBANKID = ReaderHelper.GetInt32(dr, "NDIVIDENDBANKID"),
                CDIVIDENDBANKCODE = ReaderHelper.GetString(dr, "CDIVIDENDBANKCODE"),
                CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                CDIVBANKNAME = ReaderHelper.GetString(dr, "CDIVBANKNAME"),
                CTITLE = ReaderHelper.GetString(dr, "CTITLE"),
                CSEX = ReaderHelper.GetString(dr, "CSEX"),
                CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTTELEPHONENOFORMASk = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTFAXNO = ReaderHelper.GetString(dr, "CCLIENTFAXNO"),
                CITPANNUMBER = ReaderHelper.GetString(dr, "CITPANNUMBER"),
                CITPANNUMBERFORMASK = ReaderHelper.GetString(dr, "CITPANNUMBER"),

                CITCIRCLEWARDDISTRICT = ReaderHelper.GetString(dr, "CITCIRCLEWARDDISTRICT"),
                CMINORSTATUS = ReaderHelper.GetString(dr, "CMINORSTATUS"),
                DMINORDATEOFBIRTH = ReaderHelper.GetNullableDateTime(dr, "DMINORDATEOFBIRTH"),                
                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CCDSLSTATEMENTFREQUENCT = ReaderHelper.GetString(dr, "CCDSLSTATEMENTFREQUENCT"),
                CECS = ReaderHelper.GetString(dr, "CECS"),
                CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
                CLANGUAGEDESCRIPTION = ReaderHelper.GetString(dr, "CLANGUAGEDESCRIPTION"),
                CGEOCODE = ReaderHelper.GetString(dr, "CGEOCODE"),
                CGEODESCRIPTION = ReaderHelper.GetString(dr, "CGEODESCRIPTION"),
                CNATIONALITY = ReaderHelper.GetString(dr, "CNATIONALITY"),
                COCCUPATIONDESC = ReaderHelper.GetString(dr, "COCCUPATIONDESC"),
                CPURCHASEWAIVER = ReaderHelper.GetString(dr, "CPURCHASEWAIVER"),
                CSTATEMENTDESCRIPTION = ReaderHelper.GetString(dr, "CSTATEMENTDESCRIPTION"),
                NISDCODE = ReaderHelper.GetInt32(dr, "nisdcode1"),
                 NAICODE = ReaderHelper.GetInt32(dr, "NAICODE"),
                NBILLINGFREQUENCY = ReaderHelper.GetInt32(dr, "NBILLINGFREQUENCY"),
                NDIVIDENDBANKACTYPE = ReaderHelper.GetInt32(dr, "NDIVIDENDBANKACTYPE"),
                NLANGUAGECODE = ReaderHelper.GetInt32(dr, "NLANGUAGECODE"),
                CAIDESCRIPTION = ReaderHelper.GetString(dr, "CAIDESCRIPTION"),
                CDIVIDEND = "Y",
                CDIVIDENDBANKBRANCH = ReaderHelper.GetString(dr, "CDIVIDENDBANKBRANCH"),
                CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                CTAXDEDUCTIONSTATUS = ReaderHelper.GetString(dr, "CTAXDEDUCTIONSTATUS"),
                NCURRENY = ReaderHelper.GetInt32(dr, "NCURRENCY"),
                CENTRYDESCRIPTION = ReaderHelper.GetString(dr, "CENTRYDESCRIPTION"),
                CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE"),
                CINCLEXCL = ReaderHelper.GetString(dr, "CINCLEXCL"),
                CSETEMAILSTATEMENT = ReaderHelper.GetString(dr, "CEMAILSTMT"),
                CMENTALLYDISABLE = ReaderHelper.GetString(dr, "CMENTALLYDISABLE"),
                CBSDAACCOUNT = ReaderHelper.GetString(dr, "CBSDAACCOUNT"),
                DDATEOFINCORPORATION = ReaderHelper.GetNullableDateTime(dr, "DDATEOFINCORPORATION"),
                CEMAILIDOF = ReaderHelper.GetString(dr, "CEMAILOF"),
                CPHONENOOF = ReaderHelper.GetString(dr, "CMOBILEOF"),
                DRECEIPTDATE = ReaderHelper.GetDateTime(dr, "ddateofreceipt"),
                CSETFAMILYACC = ReaderHelper.GetString(dr, "cfamilyflag"),
                NCUSTOMERSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "NBOSUBSTATUS"),
                CUID = ReaderHelper.GetString(dr, "CUID"),
                NUIDSTATUS = ((string.IsNullOrEmpty(ReaderHelper.GetString(dr, "NUSERDEFINED5"))) ? (0) :
                              ((ReaderHelper.GetString(dr, "NUSERDEFINED5").Length == 4) ? (Convert.ToInt32(ReaderHelper.GetString(dr, "NUSERDEFINED5").Substring(3))) : (0))),
                CEMAILFORSMS = ReaderHelper.GetString(dr, "CEMAILFORSMS"),
                CCLIENTTELEPHONENO2 = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO2"),
                NISDCODEIIND = ReaderHelper.GetInt32(dr, "nisdcode2"),
                CSMARTREGIND = ReaderHelper.GetString(dr, "csmartregind"),
                CNACHID = ReaderHelper.GetString(dr, "cnachid"),
                CUPIID = ReaderHelper.GetString(dr, "cupiid")
            };

            // Phone masking keeps the last four characters and stars the rest, so "1234567890"
            // (ten characters) becomes six stars plus "7890", "******7890". A value of four
            // characters or fewer is left as it is.
            string lPhoneno = first.CCLIENTTELEPHONENO;
            if (ISDISABLEMASK != "Y")
            {
                if (lPhoneno.Length > 4)
                {
                    lMaskPhoneNumber = "".PadLeft(lPhoneno.Count() - 4, '*') + lPhoneno.Substring(lPhoneno.Length - 4);
                    first.CCLIENTTELEPHONENO = lMaskPhoneNumber;
                }

            }
            else
            {
                // Self-assignment: with masking disabled, the phone number keeps the value read
                // from the row.
                first.CCLIENTTELEPHONENO = first.CCLIENTTELEPHONENO;
            }

            string lPANNO = first.CITPANNUMBER;
            if (ISDISABLEMASK != "Y")
            {
                if (lPANNO.Length > 5)
                {
                    // The tax ID keeps its first two and last four characters with Length - 6
                    // stars between them, so "ABCDE1234F" becomes "AB" + "****" + "234F", giving
                    // "AB****234F".
                    lMaskPan = lPANNO.Substring(0, 2);
                    lMaskPan = lMaskPan + "".PadLeft(lPANNO.Count() - 6, '*') + lPANNO.Substring(lPANNO.Length - 4);
                    first.CITPANNUMBER = lMaskPan;
                }

            }
            else
            {
                first.CITPANNUMBER = first.CITPANNUMBER;
            }

            // E-mail masking applies only to values longer than four characters and overwrites
            // CEMAILADDRESS; CEMAILADDRESSFORMASK still holds the original.
            string lEmailAddressPattern = first.CEMAILADDRESS;
            if (ISDISABLEMASK != "Y")
            {
                if (lEmailAddressPattern.Length > 4)
                {
                    if (lEmailAddressPattern.Contains("@"))
                    {
                        if (lEmailAddressPattern.IndexOf('@') < 3)
                        {
                            lMaskEmailAddress = "".PadLeft(lEmailAddressPattern.IndexOf('@'), '*') + lEmailAddressPattern.Substring(lEmailAddressPattern.IndexOf('@'));
                        }
                        else
                        {
                            lMaskEmailAddress = lEmailAddressPattern.Substring(0, 2);
                            lMaskEmailAddress = lMaskEmailAddress + "".PadLeft(lEmailAddressPattern.IndexOf('@') - 2, '*') + lEmailAddressPattern.Substring(lEmailAddressPattern.IndexOf('@'));
                        }

                    }
                    else
                    {
                        // Without '@', the first two characters are kept and "*".PadRight(Length -
                        // 2) follows. PadRight pads with spaces, so "abcdef" becomes "ab", one
                        // star and three spaces, which keeps the original length.
                        lMaskEmailAddress = (lEmailAddressPattern.Length > 2) ? lEmailAddressPattern.Substring(0, 2) + "*".PadRight(lEmailAddressPattern.Length - 2) : "*".PadRight(lEmailAddressPattern.Length);
                    }
                    first.CEMAILADDRESS = lMaskEmailAddress;
                }

            }
            else
            {
                first.CEMAILADDRESS = first.CEMAILADDRESS;
            }

            return first;
        }
        /// <summary>
        /// Fills the first holder's name, address and contact fields for an internal reference
        /// lookup, returning null for an empty reader before ReaderHelper.Single is reached. The
        /// column names differ from the full client row: CTITLE comes from CGROUPCODE, the address
        /// fields from CADDRESSLINE1 to 3, and NISDCODE from nisdcode. No masking is applied here.
        /// </summary>
        private static ClientBaseSC FillIntRefFirstHolderSC(DbDataReader vDbDataReader)
        {
            ClientBaseSC mData = null;
            if (!vDbDataReader.HasRows)
                return null;
            mData = ReaderHelper.Single(vDbDataReader,
                               dr => new ClientBaseSC
                               {
                                   CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                                   CCLIENTMIDDLENAME = ReaderHelper.GetString(dr, "CCLIENTMIDDLENAME"),
                                   CCLIENTLASTNAME = ReaderHelper.GetString(dr, "CCLIENTLASTNAME"),
                                   CTITLE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                                   CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CADDRESSLINE1"),
                                   CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CADDRESSLINE2"),
                                   CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CADDRESSLINE3"),
                                   CCLIENTCITY = ReaderHelper.GetString(dr, "CCITY"),
                                   CCLIENTSTATE = ReaderHelper.GetString(dr, "CSTATE"),
                                   CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCOUNTRY"),
                                   CCLIENTPINCODE = ReaderHelper.GetString(dr, "CPINCODE"),
                                   CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CTELEPHONENO"),
                                   CCLIENTFAXNO = ReaderHelper.GetString(dr, "CFAXNO"),
                                   CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                                   NISDCODE = ReaderHelper.GetInt32(dr, "nisdcode")
                               });
            return mData;
        }
        #endregion
    }
}
