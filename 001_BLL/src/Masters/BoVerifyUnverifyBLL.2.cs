/*
 * Drives the BO verify and unverify screens, whose behaviour depends on a WindowType value.
 * GetBoVerifyUnverify turns the window type into the flag strings the DAL expects, then reads a
 * fixed sequence of result sets from one reader. Which sequence it reads depends on whether the
 * window is a POA listing/expiry screen or a client screen. GetCDSLSign loads one signature image
 * and converts it to JPEG bytes. SaveBoVerifyUnverify maps the window type to a verify code and a
 * POA flag and then hands them to the DAL together with a generated CSV file name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Linq;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;

namespace BLL.Masters
{
    public sealed class BoVerifyUnverifyBLL
    {
        /// <summary>
        /// User context handed to every BoVerifyUnverifyDAL created here.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public BoVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Eight list variables are declared up front and filled only by the branch matching the
        /// window type, so the others remain null when the container is built.
        /// </summary>
        public ServiceResponse GetBoVerifyUnverify(int vFirmNumber, string vClientID, WindowType vWindowType)
        {
            ServiceResponse mserviceResponse = null;
            List<ClientDetailsSC> mClientDetailsSC = null;
            List<BODetailsValuesSC> mBODetailsValuesSC = null;
            List<BODetailsValuesSC> mBOCDSLDetailsValuesSC = null;
            List<POASignatureSC> mPOASignatureSC = null;
            List<BOPOAHolderSC> mBOPOAHolderSC = null;
            List<MasterPOASC> mMasterPOASC = null;
            List<POADetailsValuesSC> mPOADetailsValuesSC = null;
            List<UCCSC> mUCCSC = null;
            BoVerifyUnverifyDAL mDAL = new BoVerifyUnverifyDAL(CurrUserObj);
            ListContainer mlistContainer = new ListContainer();

            // "Y" only for the two verified-POA windows (cancel and unverify); every other window
            // sends "N".
            string vCPOAVERIFY = (vWindowType == WindowType.CVERIFIEDPOA_CANCEL || vWindowType == WindowType.CVERIFIEDPOA_UNVERIFY) ? "Y" : "N";
            // The third argument is "Y" only for the pending-POA maker and checker windows. The
            // fourth is the short option code from GetWindowTypeOption, for example LISTINGPOA
            // gives "PV".
            mDAL.GetBoVerifyUnverify(vFirmNumber, vClientID,
                                            ((vWindowType == WindowType.PENDINGPOA_VERIFY_MAKER
                                            || vWindowType == WindowType.PENDINGPOA_VERIFY_CHECKER) ? "Y" : "N"),
                GetWindowTypeOption(vWindowType), vCPOAVERIFY, vReader =>
                  {
                      // POA listing and expiry windows read five result sets: master POAs, POA
                      // detail values, two sets skipped unread, then signatures.
                      if (vWindowType == WindowType.LISTINGPOA || vWindowType == WindowType.EXPIRYPOA)
                      {
                          mMasterPOASC = FillPOADetailsSC(vReader);
                          vReader.NextResult();
                          mPOADetailsValuesSC = FillPOADetailsValues(vReader);
                          vReader.NextResult();
                          // Each NextResult advances exactly one set. Removing one of these calls
                          // would make FillPOASignatureSC read the wrong set.
                          vReader.NextResult();
                          vReader.NextResult();
                          mPOASignatureSC = BussinessLogic.FillPOASignatureSC(vReader);
                      }
                      else
                      {
                          // Modification and close windows map the first set with FillCloseClient;
                          // all other client windows use FillClient.
                          if (vWindowType == WindowType.MODIFICATIONVERIFICATION || vWindowType == WindowType.MODIFICATIONUNVERIFICATION
                              || vWindowType == WindowType.CLOSEVERIFICATION || vWindowType == WindowType.CLOSEAPPROVAL)

                              mClientDetailsSC = BLLHelpList.FillCloseClient(vReader);
                          else
                              mClientDetailsSC = BLLHelpList.FillClient(vReader);

                          vReader.NextResult();
                          mBODetailsValuesSC = FillBoDetailsValuesSC(vReader);
                          // BO detail values are replaced with an empty list when the set has no
                          // rows, so this collection is never null in the client branch.
                          if (mBODetailsValuesSC == null) mBODetailsValuesSC = new List<BODetailsValuesSC>();

                          vReader.NextResult();
                          mBOCDSLDetailsValuesSC = FillBoDetailsValuesSC(vReader);
                          if (mBOCDSLDetailsValuesSC == null) mBOCDSLDetailsValuesSC = new List<BODetailsValuesSC>();
                          // The fourth result set is skipped. The following NextResult moves to
                          // the fifth set (signatures), then come POA holders in the sixth and UCC
                          // rows in the seventh.
                          vReader.NextResult();

                          vReader.NextResult();
                          mPOASignatureSC = BussinessLogic.FillPOASignatureSC(vReader);
                          vReader.NextResult();
                          mBOPOAHolderSC = ClientBLL.FillBOPOAHolderSC(vReader);
                          vReader.NextResult();
                          mUCCSC = ClientBLL.FillUCCSC(vReader);
                          if (mUCCSC == null) mUCCSC = new List<UCCSC>();
                      }
                  });
            // All eight collections are added in one fixed order whichever branch ran. Lists the
            // branch did not fill are passed as null.
            mlistContainer.AddCollection(mClientDetailsSC, mBODetailsValuesSC, mBOCDSLDetailsValuesSC, mPOASignatureSC,
                mBOPOAHolderSC, mMasterPOASC, mPOADetailsValuesSC, mUCCSC);

            mserviceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mserviceResponse;

        }
        /// <summary>
        /// Maps each window type to the option code sent to the DAL. Window types not named here,
        /// such as PENDINGPOA_VERIFY_CHECKER or CVERIFIEDPOA_UNVERIFY, fall through to "U".
        /// </summary>
        private string GetWindowTypeOption(WindowType vWindowType)
        {
            if (vWindowType == WindowType.PENDINGDOCUMENTS_VERIFY || vWindowType == WindowType.PENDINGPOA_VERIFY_MAKER
                || vWindowType == WindowType.CVERIFIEDPOA_CANCEL)
                return "V";
            else if (vWindowType == WindowType.MODIFICATIONVERIFICATION)
                return "CV";
            else if (vWindowType == WindowType.MODIFICATIONUNVERIFICATION)
                return "CU";
            else if (vWindowType == WindowType.LISTINGPOA)
                return "PV";
            else if (vWindowType == WindowType.EXPIRYPOA)
                return "PU";
            else if (vWindowType == WindowType.CLOSEVERIFICATION)
                return "CA";
            else if (vWindowType == WindowType.CLOSEAPPROVAL)
                return "CC";
            else if (vWindowType == WindowType.HOLDERDELETEMODIFYVERIFICATION)
                return "HDV";
            else if (vWindowType == WindowType.HOLDERDELETEMODIFYAPPROVAL)
                return "HDU";
            else
                return "U";
        }
        /// <summary>
        /// Loads the scanned signature for one client BO ID and image file name and returns it as a
        /// single record in a compressed response.
        /// </summary>
        public ServiceResponse GetCDSLSign(int vFirmNumber, string vClientBOID, string vImageFileName)
        {
            ServiceResponse mserviceResponse = null;
            BODetailsValuesSC mBODetailsValuesSC = new BODetailsValuesSC();
            ListContainer mlistContainer = new ListContainer();
            BoVerifyUnverifyDAL mDAL = new BoVerifyUnverifyDAL(CurrUserObj);
            mDAL.GetCDSLSign(vFirmNumber, vClientBOID, vImageFileName, vReader =>
            {
                // FillCDSLSign yields null when the reader has no rows; the ?? replaces that with
                // an empty record so later property access does not fail.
                mBODetailsValuesSC = FillCDSLSign(vReader) ?? new BODetailsValuesSC();
            });
            // FillCDSLSign returns null when no row exists; an empty record is used in that case.
            if (mBODetailsValuesSC.PSIGNATUREIMAGE != null)
                mBODetailsValuesSC.PSIGNATUREIMAGE = BLLConverter.ConvertToJpegByte(mBODetailsValuesSC.PSIGNATUREIMAGE, ImageFormat.Jpeg);
            // Added with Add rather than AddCollection because a single record is returned, not a
            // list.
            mlistContainer.Add(mBODetailsValuesSC);
            mserviceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mserviceResponse;
        }

        /// <summary>
        /// Maps the window type to two codes before calling the DAL. For example, CLOSEAPPROVAL
        /// gives verify code "U" and POA flag "R", and HOLDERDELETEMODIFYVERIFICATION gives "HDV"
        /// and "N".
        /// </summary>
        public string SaveBoVerifyUnverify(int vFirmNumber, WindowType vWindowType, string vFileName)
        {

            string mMessage = string.Empty;
            string mVerify = string.Empty;
            string vCPOAVERIFICATION = string.Empty;
            // The caller's file name is replaced by the generated CSV name before it reaches the
            // DAL.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            if (vWindowType == WindowType.PENDINGDOCUMENTS_VERIFY || vWindowType == WindowType.PENDINGPOA_VERIFY_MAKER
              || vWindowType == WindowType.MODIFICATIONVERIFICATION
              || vWindowType == WindowType.CVERIFIEDPOA_CANCEL)
                mVerify = "V";
            else
                mVerify = "U";
            // Runs after the V/U choice and overrides it for the two holder delete/modify windows.
            if (vWindowType == WindowType.HOLDERDELETEMODIFYVERIFICATION)
                mVerify = "HDV";
            else if (vWindowType == WindowType.HOLDERDELETEMODIFYAPPROVAL)
                mVerify = "HDU";
            // "Y" for the pending-POA maker and checker windows, "C" for the modification verify
            // and unverify windows, and "N" otherwise.
            if (vWindowType == WindowType.PENDINGPOA_VERIFY_MAKER || vWindowType == WindowType.PENDINGPOA_VERIFY_CHECKER)
                vCPOAVERIFICATION = "Y";
            else if (vWindowType == WindowType.MODIFICATIONVERIFICATION || vWindowType == WindowType.MODIFICATIONUNVERIFICATION)
                vCPOAVERIFICATION = "C";
            else
                vCPOAVERIFICATION = "N";
            // The two close windows override the flag set above: "A" for close verification and
            // "R" for close approval.
            if (vWindowType == WindowType.CLOSEVERIFICATION)
                vCPOAVERIFICATION = "A";
            if (vWindowType == WindowType.CLOSEAPPROVAL)
                vCPOAVERIFICATION = "R";
            
            mMessage = new BoVerifyUnverifyDAL(CurrUserObj).SaveBoVerifyUnverify(vFirmNumber, mVerify, vCPOAVERIFICATION, vFileName, vWindowType);
            return mMessage;

        }
        /// <summary>
        /// Maps only the internal reference ID and account name of each master POA; returns null
        /// for a row-less set.
        /// </summary>
        private List<MasterPOASC> FillPOADetailsSC(DbDataReader vDbDataReader)
        {
            List<MasterPOASC> vDetailsSClist = null;
            if (!vDbDataReader.HasRows) return null;
            vDetailsSClist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MasterPOASC
            {
                CPOAINTERNALREFID = ReaderHelper.GetString(dr, "CPOAINTERNALREFID"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME")
            }).ToList();
            return vDetailsSClist;
        }
        /// <summary>
        /// Shared by both the BO and CDSL detail sets; each row is a caption/value pair tagged with
        /// its client BO ID.
        /// </summary>
        private List<BODetailsValuesSC> FillBoDetailsValuesSC(DbDataReader vDbDataReader)
        {
            List<BODetailsValuesSC> vDetailsSClist = null;
            if (!vDbDataReader.HasRows) return null;
            vDetailsSClist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BODetailsValuesSC
            {
                CCAPTION = ReaderHelper.GetString(dr, "CCAPTION"),
                CCOLUMNVALUE = ReaderHelper.GetString(dr, "CCOLUMNVALUE"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
            }).ToList();
            return vDetailsSClist;
        }
        /// <summary>
        /// Like the BO detail mapper, but each caption/value pair is tagged with the master POA ID.
        /// </summary>
        private List<POADetailsValuesSC> FillPOADetailsValues(DbDataReader vDbDataReader)
        {
            List<POADetailsValuesSC> vDetailsSClist = null;
            if (!vDbDataReader.HasRows) return null;
            vDetailsSClist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new POADetailsValuesSC
            {
                CCAPTION = ReaderHelper.GetString(dr, "CCAPTION"),
                CCOLUMNVALUE = ReaderHelper.GetString(dr, "CCOLUMNVALUE"),
                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID")
            }).ToList();
            return vDetailsSClist;
        }
        private BODetailsValuesSC FillCDSLSign(DbDataReader vDbDataReader)
        {
            BODetailsValuesSC vDetailsSC = null;
            // The column names are read before the HasRows check and passed to TryGetBytes
            // together with PSCANNEDIMAGE.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows) return null;
            // Only one record is produced from the reader; it carries the BO ID and the image
            // bytes.
            vDetailsSC = vDbDataReader.Single(dr => new BODetailsValuesSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                PSIGNATUREIMAGE = ReaderHelper.TryGetBytes(dr, "PSCANNEDIMAGE", mColumns)
            });
            return vDetailsSC;
        }
    }

}
