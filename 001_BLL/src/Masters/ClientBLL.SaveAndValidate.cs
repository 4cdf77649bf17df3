/*
 * Builds service responses for client master screens. Many methods create a ClientDAL bound to
 * CurrUserObj and pass it a callback that turns the reader into model objects; the result is then
 * serialized through BLLCompressor. SaveClientDetails first rewrites the uploaded import-file
 * fields through GenerateCSVFile and only then calls the DAL. GetRevertDetails fills a
 * ListContainer with fifteen keyed sections from one row, and FillPMSDetails masks PAN and e-mail
 * unless the user's disable-mask flag is "Y". GetMainNomineeDetails reads two tables from a
 * DataSet instead of using a reader callback.
 */
using BelmeRa.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Web;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using DAL.Masters;
using BelmeRa.Model.Masters;
using DAL;
using System.Data;
using System.Drawing.Imaging;

namespace BLL.Masters
{
   public sealed partial class ClientBLL
    {
       /// <summary>
       /// Returns three fixed choices for the UID verification flag. CValueMember holds the short
       /// code and DisplayMember holds the label shown for it.
       /// </summary>
       public ComboBoxSource FillComboBoxSourceForUIDFLAG()
       {
           ComboBoxSource VObjComboBoxSource = new ComboBoxSource();
           VObjComboBoxSource.Add(new ComboBoxData { DisplayMember = "Aadhar Not Verified", CValueMember = "ADRNV" });
           VObjComboBoxSource.Add(new ComboBoxData { DisplayMember = "Aadhar Verified / Aadhar Verified by DP", CValueMember = "ADRV" });
           VObjComboBoxSource.Add(new ComboBoxData { DisplayMember = "Default", CValueMember = "DFT" });
           return VObjComboBoxSource;

        }

       /// <summary>
       /// Hands the reader to ReaderHelper.Single with a selector that converts the PSCANNEDIMAGE
       /// column to JPEG bytes through BLLConverter, and returns whatever that call yields.
       /// </summary>
       private Byte[] FillBOSignature(DbDataReader vDbDataReader)
       {
           Byte[] mBOSignature;
           mBOSignature = ReaderHelper.Single(vDbDataReader, dr => BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], ImageFormat.Jpeg));
           return mBOSignature;
       }

       /// <summary>
       /// Wraps the one string from ClientDAL.GetDefaultOnAdd in a one-element list, so it is
       /// serialized as a list.
       /// </summary>
       public ServiceResponse GetDefaultOnAdd(int vFirmNumber)
        {
            ServiceResponse mResult = new ServiceResponse();
            List<string> liString = new List<string>();
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            liString.Add(mClientDAL.GetDefaultOnAdd(vFirmNumber));
            mResult = BLLCompressor.Serialize(liString);
            return mResult;
        }

       public ServiceResponse CheckInternalRefNo(int vFirmNumber, string vIntRefNo)
       {
           ServiceResponse mResult = null;
           ClientBaseSC mClientBaseSC = null;
           ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
           // mClientBaseSC starts as null, so if the DAL does not invoke this callback, the value
           // serialized below is null.
           mClientDAL.CheckInternalRefNo(vFirmNumber, vIntRefNo, vReader =>

           {
               mClientBaseSC = FillIntRefFirstHolderSC(vReader);
           });
           // This overload of Serialize takes the object by ref, like GetRevertDetails and
           // GetMainNomineeDetails, while the list-returning methods pass their value directly.
           mResult = BLLCompressor.Serialize(ref mClientBaseSC);
           return mResult;
       }

       public ServiceResponse IsValidPanCard(int vFirmNumber, string vPanCardNumber)
       {
           ServiceResponse mResult = null;
           List<ClientPanCardSC> mClientPanCardSC = null;
           // Uses the shared DALBussinessHelper rather than ClientDAL, so the current user is
           // passed in explicitly. The matching rows are turned into a list by BLLHelpList.
           DALBussinessHelper.IsValidPanCard(vFirmNumber, vPanCardNumber, CurrUserObj, vReader =>

           {
               mClientPanCardSC = BLLHelpList.FillClientPanCardSC(vReader);
           });
           mResult = BLLCompressor.Serialize(mClientPanCardSC);
           return mResult;
       }

        public string SaveClientDetails(ClientParamSC vClientParamSC, int vFirmNumber, string vUact)
        {
            string mResult = null;
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            // The parameter object is replaced by what GenerateCSVFile returns, which is the same
            // instance with its non-blank file fields rewritten. The DAL therefore receives the
            // rewritten values, not the ones the caller sent.
            vClientParamSC = GenerateCSVFile(vClientParamSC);
            mResult = mClientDAL.SaveClientDetails(vClientParamSC, vFirmNumber, vUact);
            return mResult;
        }

        /// <summary>
        /// Each file field that is not null, empty or whitespace is replaced by the return value of
        /// UploadFileBLL.GenerateCSVFile, and blank fields are left as they are. Most fields pass a
        /// fixed prefix joined with DefaultValue.NewFileName as the second argument. The fields are
        /// handled one after another, so a failure on one leaves the earlier fields already
        /// rewritten on the same object.
        /// </summary>
        private ClientParamSC GenerateCSVFile(ClientParamSC vClientParamSC)
        {
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName1))
            {
                vClientParamSC.iCImportFileName1 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName1, "CLFESS" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName2))
            {
                // Fields 2 and 3 use the one-argument GenerateCSVFile overload, so no prefix is
                // passed for them.
                vClientParamSC.iCImportFileName2 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName2);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName3))
            {
                vClientParamSC.iCImportFileName3 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName3);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName4))
            {
                vClientParamSC.iCImportFileName4 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName4, "CLISMS" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName5))
            {
                vClientParamSC.iCImportFileName5 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName5, "CLASNM" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName6))
            {
                vClientParamSC.iCImportFileName6 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName6, "AEMAIL" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName7))
            {
                vClientParamSC.iCImportFileName7 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName7, "ACTPOA" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName8))
            {
                vClientParamSC.iCImportFileName8 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName8, "KRAADDINFO" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.CNOMINEE2ANDNOMINEE3DETAILS))

            {
                // The two nominee 2/3 detail fields follow the same pattern as the numbered import
                // fields, using the "Nominee" and "NomineeGuardian" prefixes.
                vClientParamSC.CNOMINEE2ANDNOMINEE3DETAILS = UploadFileBLL.GenerateCSVFile(vClientParamSC.CNOMINEE2ANDNOMINEE3DETAILS, "Nominee" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS))

            {
                vClientParamSC.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS = UploadFileBLL.GenerateCSVFile(vClientParamSC.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS, "NomineeGuardian" + DefaultValue.NewFileName);
            }



            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName10))
            {
                vClientParamSC.iCImportFileName10 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName10, "CLUCC" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName11))
            {
                vClientParamSC.iCImportFileName11 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName11, "CLAMCFEES" + DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName12))
            {
                vClientParamSC.iCImportFileName12 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName12, "BOASKYC" + DefaultValue.NewFileName);
            }
            // Returns the instance that was passed in, now changed in place, and not a copy.
            return vClientParamSC;
        }

        public ServiceResponse GetBankDetails()
        {
            ServiceResponse mResult = null;
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            List<BankMasterSC> mBankMasterSC = null;
            // GetBankDetails and CheckBankDetails share FillBankMasterSC. CheckBankDetails differs
            // only in passing the criteria object to the DAL.
            mClientDAL.GetBankDetails(vReader =>
               {
                mBankMasterSC = FillBankMasterSC(vReader);
               });
            mResult = BLLCompressor.Serialize(mBankMasterSC);
            return mResult;

        }

        public ServiceResponse CheckBankDetails(BankMasterSC vBankMasterSC)
        {
            ServiceResponse mResult = null;
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            List<BankMasterSC> mBankMasterSC = null;
            mClientDAL.CheckBankDetails(vBankMasterSC, vReader =>
            {
                mBankMasterSC = FillBankMasterSC(vReader);
            });
            mResult = BLLCompressor.Serialize(mBankMasterSC);
            return mResult;

        }

        public ServiceResponse GetResonCode()
        {
            ServiceResponse mResult = null;
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            List<HolderDetailSC> mHolderDetailSC = null;
            // GetResonCode and CheckReasonCode share FillHolderDetailSC in the same way. The check
            // variant forwards the given HolderDetailSC to the DAL.
            mClientDAL.GetResonCode(vReader =>
            {
                mHolderDetailSC = FillHolderDetailSC(vReader);
            });
            mResult = BLLCompressor.Serialize(mHolderDetailSC);
            return mResult;

        }

        public ServiceResponse CheckReasonCode(HolderDetailSC vHolderDetailSC)
        {
            ServiceResponse mResult = null;
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            List<HolderDetailSC> mHolderDetailSC = null;
            mClientDAL.CheckReasonCode(vHolderDetailSC, vReader =>
            {
                mHolderDetailSC = FillHolderDetailSC(vReader);
            });
            mResult = BLLCompressor.Serialize(mHolderDetailSC);
            return mResult;

        }

        public ServiceResponse GetRevertDetails(int vFirmNumber, string vClientBOID, string vOption, string vRevertStatus)
        {
            ServiceResponse mResult = null;
            ListContainer mContainer = new ListContainer();
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            // The flag is read once before the DAL call and captured by the callback. Every Fill
            // helper inside FillClientDetails therefore sees the same value.
            string ISDISABLEMASK = CurrUserObj.CISDISABLEMASK;
            mClientDAL.GetRevertDetails(vFirmNumber, vClientBOID, vOption, vRevertStatus, vReader =>
            {
                // mContainer is passed by ref, and FillClientDetails adds its fifteen keyed
                // entries to it.
                FillClientDetails(vReader, ISDISABLEMASK, ref mContainer);
            });
            mResult = BLLCompressor.Serialize(ref mContainer);
            return mResult;
        }


        /// <summary>
        /// Passes the arguments straight to the DAL and returns nothing, so no ServiceResponse is
        /// built for the export.
        /// </summary>
        public void ExportToExcelForClientMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER, string vMAINOPTION)
        {
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            mClientDAL.ExportToExcelForClientMasterSetup(vCOPTION, vCEXPORTFILENAME, vNFIRMNUMBER, vMAINOPTION);
        }

        public ServiceResponse CheckDuplicateMobileNoAndEmailID(int vFirmnumber, string vHELPOPTION, string vEmailOrMoBileNo, string vInternalReferenceNo)
        {
            ServiceResponse mResult = null;
            List<DuplicationMobileAndEmailIDSC> mList = null;
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            mClientDAL.CheckDuplicateMobileNoAndEmailID(vFirmnumber, vHELPOPTION, vEmailOrMoBileNo, vInternalReferenceNo, vReader =>
            {
                mList = FillDuplicationMobileAndEmailIDSC(vReader);

                // Serialization happens inside the callback, so mResult is returned as null when
                // the DAL does not invoke it. The other reader-based methods instead serialize
                // their value after the call.
                mResult = BLLCompressor.Serialize(mList);

            });
            return mResult;
        }


        public ServiceResponse GetMainNomineeDetails(int vFirmNumber, string vClientBOID)
        {
            ServiceResponse mResult = null;
            DataSet mDataSet = null;
            ListContainer lccCollectionContainer = new ListContainer();
            ClientModifyMainNomineeDetailsSC ClientModifyMainNomineeDetailsSC = new ClientModifyMainNomineeDetailsSC();
            List<BOPOAHolderSC> mBOPOAHolderSC= new List<BOPOAHolderSC>();

            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            // Tables[0] is expected to hold the nominee and guardian names, and Tables[1] the POA
            // holder rows. If either table is missing, the indexer throws before anything is
            // serialized.
            mDataSet = mClientDAL.GetMainNomineeDetails(vFirmNumber, vClientBOID);
            // The instances created in the declarations above are replaced here and on the next
            // line, so those initial values are never used.
            ClientModifyMainNomineeDetailsSC = FillMainNomineeDetails(mDataSet.Tables[0]);
            mBOPOAHolderSC = FillBOPOAHolder(mDataSet.Tables[1]);

            // The single nominee object and the POA holder list go into the container in this
            // order.
            lccCollectionContainer.AddCollection(ClientModifyMainNomineeDetailsSC, mBOPOAHolderSC)
                ;

            mResult = BLLCompressor.Serialize<ListContainer>(ref lccCollectionContainer);
            return mResult;
        }
        /// <summary>
        /// Maps every row but keeps only the first with FirstOrDefault, so an empty table yields
        /// null. N1NAME to N3NAME map to the nominee names, and NGR1NAME to NGR3NAME map to the
        /// guardian names.
        /// </summary>
        private static ClientModifyMainNomineeDetailsSC FillMainNomineeDetails(DataTable mDataTable)
        {
            ClientModifyMainNomineeDetailsSC mResult = null;
            mResult = (from dr in mDataTable.Rows.Cast<DataRow>()
                       select new ClientModifyMainNomineeDetailsSC()
                       {

                           CNOMINEE1NAME = BLLConverter.GetString(dr, "N1NAME"),
                           CNOMINEE2NAME = BLLConverter.GetString(dr, "N2NAME"),
                           CNOMINEE3NAME = BLLConverter.GetString(dr, "N3NAME"),
                           CGR1NAME = BLLConverter.GetString(dr, "NGR1NAME"),
                           CGR2NAME = BLLConverter.GetString(dr, "NGR2NAME"),
                           CGR3NAME = BLLConverter.GetString(dr, "NGR3NAME"),
                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                       }).FirstOrDefault();
            return mResult;
        }

        /// <summary>
        /// Each row becomes one BOPOAHolderSC, so an empty table gives an empty list, not null.
        /// DSETUPDATE is read with TryGetDateTime, while DEFFECTIVEFROMDATE uses GetDateTime.
        /// </summary>
        private static List<BOPOAHolderSC> FillBOPOAHolder(DataTable mDataTable)
        {
            List<BOPOAHolderSC> mResult = null;
            mResult = (from dr in mDataTable.Rows.Cast<DataRow>()
                       select new BOPOAHolderSC()
                       {

                           CHOLDER = BLLConverter.GetString(dr, "CHOLDER"),
                           CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                           CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                           DSETUPDATE = BLLConverter.TryGetDateTime(dr, "DSETUPDATE"),
                           DEFFECTIVEFROMDATE = BLLConverter.GetDateTime(dr, "DEFFECTIVEFROMDATE"),


                       }).ToList();
            return mResult;
        }

        /// <summary>
        /// Only the first row is used, because the loop breaks after one pass. When there are no
        /// rows, the same fifteen keys are added with null values, so the container holds an
        /// identical key set in both branches.
        /// </summary>
        private static void FillClientDetails(DbDataReader vDbDataReader,string ISDISABLEMASK, ref ListContainer vContainer)
        {

            if (vDbDataReader.HasRows)
            {
                foreach (DbDataRecord dr in vDbDataReader)
                {

                    // The first six fillers and FillPMSDetails receive the mask flag. The
                    // back-office, KRA, CKYC and POA guardian fillers are called without it.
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
                    vContainer.Add("PMSDetailsSC", FillPMSDetails(dr,ISDISABLEMASK));
                    // Leaves the loop after the first record, so any further rows from the reader
                    // are ignored.
                    break;
                }
            }
            else
            {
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
                vContainer.Add("PMSDetailsSC", null);
            }
        }

        /// <summary>
        /// Reads the PMS contact fields from the record, then masks PAN and e-mail in place.
        /// MKRAEMail serves as the scratch variable for both masked results.
        /// </summary>
        public  static PMSDetailsSC FillPMSDetails(DbDataRecord dr, string ISDISABLEMASK)
        {
            string[] mColumnList = ReaderHelper.GetColumnNames(dr);
            String MKRAEMail = null;

            PMSDetailsSC mPMSDetailsSC = new PMSDetailsSC()
            {
                CPMSFIRSTNAME = ReaderHelper.GetString(dr, "CPMSFIRSTNAME"),
                CPMSMIDDLENAME = ReaderHelper.GetString(dr, "CPMSMIDDLENAME"),
                CPMSLASTNAME = ReaderHelper.GetString(dr, "CPMSLASTNAME"),
                CPMSTITLE = ReaderHelper.GetString(dr, "CPMSTITLE"),
                CPMSSUFFIX = ReaderHelper.GetString(dr, "CPMSSUFFIX"),
                CPMSFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CPMSFATHERHUSBANDNAME"),
                CPMSADDRESS1 = ReaderHelper.GetString(dr, "CPMSADDRESS1"),
                CPMSADDRESS2 = ReaderHelper.GetString(dr, "CPMSADDRESS2"),
                CPMSADDRESS3 = ReaderHelper.GetString(dr, "CPMSADDRESS3"),
                CPMSCOUNTRYCODE = ReaderHelper.GetString(dr, "CPMSCOUNTRYCODE"),
                CPMSCOUNTRY = ReaderHelper.GetString(dr, "CPMSCOUNTRY"),
                CPMSPINCODE = ReaderHelper.GetString(dr, "CPMSPINCODE"),
                CPMSSTATECODE = ReaderHelper.GetString(dr, "CPMSSTATECODE"),
                CPMSSTATE = ReaderHelper.GetString(dr, "CPMSSTATE"),
                CPMSCITY = ReaderHelper.GetString(dr, "CPMSCITY"),
                NPMSCSEQNO = ReaderHelper.GetDouble(dr, "NPMSCSEQNO"),
                CPMSISDCODE = ReaderHelper.GetString(dr, "CPMSISDCODE"),
                CPMSMOBILENO = ReaderHelper.GetString(dr, "CPMSMOBILENO"),
                DPMSDATEOFBIRTH = ReaderHelper.GetNullableDateTime(dr, "DPMSDATEOFBIRTH"),
                CPMSFAXNO = ReaderHelper.GetString(dr, "CPMSFAXNO"),
                CPMSITPAN = ReaderHelper.GetString(dr, "CPMSITPAN"),
                CAADHARNUMBER= ReaderHelper.GetString(dr, "CAADHARNUMBER"),
                CPMSUIDVERIFYFLAG = ReaderHelper.GetString(dr, "CPMSUIDVERIFYFLAG"),
                CPMSITCIRCLE = ReaderHelper.GetString(dr, "CPMSITCIRCLE"),
                CPMSEMAILADDRESS = ReaderHelper.GetString(dr, "CPMSEMAILADDRESS"),
                CPMSUSERDEFINED1 = ReaderHelper.GetString(dr, "CPMSUSERDEFINED1"),
                CPMSUSERDEFINED2 = ReaderHelper.GetString(dr, "CPMSUSERDEFINED2"),
                NPMSUSERDEFINED3 = ReaderHelper.GetDouble(dr, "NPMSUSERDEFINED3"),
                CPMSUSERDEFINED4 = ReaderHelper.GetString(dr, "CPMSUSERDEFINED4"),
                NPMSUSERDEFINED5 = ReaderHelper.GetDouble(dr, "NPMSUSERDEFINED5"),
            };


            //Mask PMS PAN
            string vCentralPAN = mPMSDetailsSC.CPMSITPAN;
            // Masking runs whenever the flag is anything other than exactly "Y", null included,
            // and the PAN is not blank.
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(vCentralPAN))
            {
                // Values of six characters or fewer are never masked. A PAN longer than six
                // characters keeps its first 2 and last 4 characters, and stars fill the rest. For
                // example, a 10-character value becomes 2 kept + 4 stars + 4 kept, so "ABCDEFGHIJ"
                // turns into "AB****GHIJ".
                if (vCentralPAN.Length > 6)
                {
                    var Left = vCentralPAN.Substring(0, 2);
                    var Right = vCentralPAN.Substring(vCentralPAN.Length - 4);
                    var mid = "".PadLeft(vCentralPAN.Count() - 6, '*');
                    MKRAEMail = Left + mid + Right;
                    mPMSDetailsSC.CPMSITPAN = MKRAEMail;
                }
            }
            else
            {
                // When masking is disabled or the PAN is blank, the value stays as it was read.
                mPMSDetailsSC.CPMSITPAN = mPMSDetailsSC.CPMSITPAN;
            }

            //Mask  PMSEMAIL address
            string KRAEMail = mPMSDetailsSC.CPMSEMAILADDRESS;

            // E-mails of four characters or fewer are left unmasked, as are all e-mails when the
            // flag is "Y".
            if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(KRAEMail))
            {
                if (KRAEMail.Length > 4)
                {
                    if (KRAEMail.Contains("@"))
                    {
                        if (KRAEMail.IndexOf('@') < 3)
                        {
                            var mid = "".PadLeft(KRAEMail.IndexOf('@'), '*');
                            var Right = KRAEMail.Substring(KRAEMail.IndexOf('@'));
                            MKRAEMail = mid + Right;
                        }
                        else
                        {
                            var Left = KRAEMail.Substring(0, 2);
                            var Right = KRAEMail.Substring(KRAEMail.IndexOf('@'));
                            var mid = "".PadLeft(KRAEMail.IndexOf('@') - 2, '*');
                            MKRAEMail = Left + mid + Right;
                        }
                    }
                    else if (KRAEMail.Length <= 2)
                    {
                        var Left = "".PadRight(KRAEMail.Length, '*');
                        MKRAEMail = Left;
                    }
                    else
                    {
                        // A value without '@' keeps its first 2 characters, and stars fill the
                        // rest of its length. For example, "abcdef" becomes "ab****".
                        var Left = KRAEMail.Substring(0, 2);
                        var Right = "".PadRight(KRAEMail.Length - 2, '*');
                        MKRAEMail = Left + Right;
                    }
                    // The masked value is written back only inside the length check, so short
                    // e-mails keep their original text.
                    mPMSDetailsSC.CPMSEMAILADDRESS = MKRAEMail;
                }
            }
            else
            {
                mPMSDetailsSC.CPMSEMAILADDRESS = mPMSDetailsSC.CPMSEMAILADDRESS;
            }

            // Returns the new object, with PAN and e-mail masked or left as read depending on the
            // flag and on their length.
            return mPMSDetailsSC;
        }
    }

}
