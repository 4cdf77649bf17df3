/*
 * Loads the data a verify or unverify screen needs for one client or power-of-attorney record,
 * fetches one scanned signature, and submits a verify or unverify batch. Each public method builds
 * a BoVerifyUnverifyDAL for the stored user and reads the returned result sets inside a callback,
 * so all row reading happens while the DAL holds the reader. The window type becomes short option
 * codes in two places: GetWindowTypeOption for reads and inline branches in SaveBoVerifyUnverify
 * for saves. The two mappings differ for some window types. Read results are gathered in a
 * ListContainer and serialized with BLLCompressor into the ServiceResponse.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.ServiceModel;
using Model;
using Model.Masters;
using Model.Masters.Client;
using Model.Authentication;
using DAL;
using DAL.DALBase;
using DAL.Masters;
using System.Data;

using System.Data.SqlClient;
using System.Data.Common;
using Ionic.Zip;
using System.Text;
using System.Security.Principal;

#endregion

namespace BLL.Masters
{
    /// <summary>
    /// public Model.ServiceResponse GetBoVerifyUnverify(int vFirmNumber, string vClientID, Model.WindowType vWindowType)
    /// public Model.ServiceResponse GetCDSLSign(int vFirmNumber, string vClientBOID, string vImageFileName)
    /// public string SaveBoVerifyUnverify(int vFirmNumber, Model.WindowType vWindowType, string vFileName)
    /// </summary>
    public sealed class BoVerifyUnverifyBLL
    {
        #region Constructor

        /// <param name="vCurrUserObj">User Information of logged user</param>
        public BoVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            // Kept for the life of the object and passed to every DAL instance the methods create.
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor
        #region Properties

        /// <summary>
        /// Gets the current user related object.
        /// </summary>
        /// <value>The GETCLIENT current USER OBJ.</value>
        private UserSC CurrUserObj { get; set; }

        #endregion Properties

        ///<summary>
        ///BLL method for GetBoVerifyUnverify()
        ///</summary>
        public ServiceResponse GetBoVerifyUnverify(int vFirmNumber, string vClientID, WindowType vWindowType)
        {
            #region LocalVariables

            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer;
            List<Model.ClientDetailsSC> mClientDetailsSC;
            List<BODetailsValuesSC> mBODetailsValuesSC;
            List<BODetailsValuesSC> mBOCDSLDetailsValuesSC;
            List<POASignatureSC> mPOASignatureSC;
            List<BOPOAHolderSC> mBOPOAHolderSC;
            List<MasterPOASC> mMasterPOASC;
            List<POADetailsValuesSC> mPOADetailsValuesSC;
            List<UCCSC> mUCCSC;
            BoVerifyUnverifyDAL mBoVerifyUnverifyDAL;
            string vStatus;

            #endregion LocalVariables

            #region Execution
            mClientDetailsSC = null;
            mBODetailsValuesSC = null;
            mBOCDSLDetailsValuesSC = null;
            mPOASignatureSC = null;
            mBOPOAHolderSC = null;
            mMasterPOASC = null;
            mPOADetailsValuesSC = null;
            mUCCSC = null;
            mBoVerifyUnverifyDAL = new BoVerifyUnverifyDAL(CurrUserObj);//
            mListContainer = new ListContainer();
            // Two flags go to the DAL. This one is Y only for the NEW verify and unverify windows,
            // and the third argument below is Y only for BOVERIFY and BOUNVERIFY. For example,
            // BOUNVERIFYNEW sends N, option U and status Y.
            vStatus = (vWindowType == WindowType.BOVERIFYNEW || vWindowType == WindowType.BOUNVERIFYNEW) ? "Y" : "N";
            mBoVerifyUnverifyDAL.GetBoVerifyUnverify
             (vFirmNumber, vClientID, ((vWindowType == WindowType.BOVERIFY || vWindowType == WindowType.BOUNVERIFY) ? "Y" : "N")
             , GetWindowTypeOption(vWindowType), vStatus
             , dbReader =>
             {
                 // POA windows get a different result-set layout from the client windows, so this
                 // branch decides which collections are filled; the rest stay null. Each
                 // NextResult call counts: one too few or too many shifts every later fill onto
                 // the wrong set.
                 if (vWindowType == WindowType.POAVERIFY || vWindowType == WindowType.POAUNVERIFY)
                 {
                     // Set one is the master POA rows and set two their caption and value pairs.
                     // Sets three and four are skipped, and set five carries the signatures.
                     mMasterPOASC = (FillPOADetailsSC(dbReader));
                     dbReader.NextResult();
                     mPOADetailsValuesSC = FillPOADetailsValues(dbReader);
                     dbReader.NextResult();
                     dbReader.NextResult();
                     dbReader.NextResult();
                     mPOASignatureSC = BussinessLogic.FillPOASignatureSC(dbReader);
                 }
                 else
                 {
                     // Client layout: set one is client details, set two the BO caption-value
                     // pairs and set three the CDSL pairs. Set four is skipped, and sets five to
                     // seven hold signatures, POA holders and UCC rows.
                     mClientDetailsSC = BLLHelpList.FillClient(dbReader);
                     dbReader.NextResult();
                     mBODetailsValuesSC = FillBoDetailsValuesSC(dbReader);
                     // The fill helpers return null for a set with no rows. These two lists and
                     // the UCC list are swapped for empty lists, while the signature and holder
                     // lists may still be null.
                     if (mBODetailsValuesSC == null)
                         mBODetailsValuesSC = new List<BODetailsValuesSC>();
                     dbReader.NextResult();
                     mBOCDSLDetailsValuesSC = FillBoDetailsValuesSC(dbReader);
                     if (mBOCDSLDetailsValuesSC == null)
                         mBOCDSLDetailsValuesSC = new List<BODetailsValuesSC>();
                     dbReader.NextResult();
                     dbReader.NextResult();
                     mPOASignatureSC = BussinessLogic.FillPOASignatureSC(dbReader);
                     dbReader.NextResult();
                     mBOPOAHolderSC = ClientBLL.FillBOPOAHolderSC(dbReader);
                     dbReader.NextResult();
                     mUCCSC = ClientBLL.FillUCCSC(dbReader);
                     if (mUCCSC == null)
                         mUCCSC = new List<UCCSC>();
                 }
             }
             );
            // All eight variables are passed in this fixed order whichever branch ran; those the
            // branch did not fill are null.
            mListContainer.AddCollection(mClientDetailsSC, mBODetailsValuesSC, mBOCDSLDetailsValuesSC, mPOASignatureSC, mBOPOAHolderSC, mMasterPOASC
                , mPOADetailsValuesSC, mUCCSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            #endregion Execution

            return mServiceResponse;
        }

        /// <summary>
        /// Maps the window type to the option code sent when reading. V covers client, BO and
        /// new-BO verify, CV is authorize, CU is modify, PV and PU are POA verify and unverify, and
        /// CA is modify-cancel. Every other type gives U, including BOUNVERIFY and BOUNVERIFYNEW.
        /// </summary>
        private string GetWindowTypeOption(WindowType vWindowType)
        {
            string mDescription = ((vWindowType == WindowType.CLIENTVERIFY || vWindowType == WindowType.BOVERIFY || vWindowType == WindowType.BOVERIFYNEW) ? "V"
                                                        : (vWindowType == WindowType.BOAUTHORIZE) ? "CV"
                                                        : (vWindowType == WindowType.BOMOD) ? "CU"
                                                        : (vWindowType == WindowType.POAVERIFY) ? "PV"
                                                        : (vWindowType == WindowType.POAUNVERIFY) ? "PU"
                                                        : (vWindowType == WindowType.BOMODCAN) ? "CA"
                                                        : "U");

            return mDescription;
        }

        /// <summary>
        /// Reads the scanned signature for one BO ID and image name and returns it as JPEG bytes
        /// inside a serialized container.
        /// </summary>
        public ServiceResponse GetCDSLSign(int vFirmNumber, string vClientBOID, string vImageFileName)
        {
            #region LocalVariables

            ServiceResponse mServiceResponse = null;
            BODetailsValuesSC mBODetailsValuesSC;
            ListContainer mListContainer;
            BoVerifyUnverifyDAL mBoVerifyUnverifyDAL;

            #endregion LocalVariables

            #region Ececution

            mServiceResponse = null;
            mBODetailsValuesSC = new BODetailsValuesSC();
            mListContainer = new ListContainer();
            mBoVerifyUnverifyDAL = new BoVerifyUnverifyDAL(CurrUserObj);

            // The callback replaces the empty object created above with FillCDSLSign's result.
            // That result is null when the set has no rows, and in that case null is what gets
            // added to the container.
            mBoVerifyUnverifyDAL.GetCDSLSign(vFirmNumber, vClientBOID, vImageFileName, vReader => { mBODetailsValuesSC = FillCDSLSign(vReader); });
            // The conversion runs only when a row came back and its image column held data.
            if (mBODetailsValuesSC != null && mBODetailsValuesSC.PSIGNATUREIMAGE != null)
                mBODetailsValuesSC.PSIGNATUREIMAGE = BLLConverter.ConvertToJpegByte(mBODetailsValuesSC.PSIGNATUREIMAGE, System.Drawing.Imaging.ImageFormat.Jpeg);
            mListContainer.Add(mBODetailsValuesSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            #endregion Ececution

            return mServiceResponse;
        }

        /// <summary>
        /// Converts the uploaded file name with UploadFileBLL.GenerateCSVFile and submits it with
        /// an operation and option code derived from the window type. Returns the DAL's status
        /// string.
        /// </summary>
        public string SaveBoVerifyUnverify(int vFirmNumber, WindowType vWindowType, string vFileName)
        {
            #region LocalVariables

            string mOperation = string.Empty;
            string mOption = string.Empty;
            #endregion

            #region Execution
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            // Operation V covers client, BO and new-BO verify plus BOAUTHORIZE; all other windows,
            // including the POA ones, send U. Unlike the read path, BOAUTHORIZE here sends plain V
            // rather than CV.
            if (vWindowType == WindowType.CLIENTVERIFY || vWindowType == WindowType.BOVERIFY || vWindowType == WindowType.BOAUTHORIZE || vWindowType == WindowType.BOVERIFYNEW)
                mOperation = "V";
            else
                mOperation = "U";
            
            // Option is Y for BOVERIFY and BOUNVERIFY, C for authorize and modify, otherwise N.
            // Example: BOMODCAN falls to N here and is then overridden below, giving operation U
            // with option A.
            if (vWindowType == WindowType.BOVERIFY || vWindowType == WindowType.BOUNVERIFY)
                mOption = "Y";
            else if (vWindowType == WindowType.BOAUTHORIZE || vWindowType == WindowType.BOMOD)
                mOption = "C";
            else
                mOption = "N";
            // Placed after the chain, so it replaces the N that BOMODCAN received there.
            if (vWindowType == WindowType.BOMODCAN)
                mOption = "A";
 
            return new BoVerifyUnverifyDAL(CurrUserObj).SaveBoVerifyUnverify(vFirmNumber, mOperation, mOption, vFileName, vWindowType);
            #endregion
        }

        #region statichelpers
        /// <summary>
        /// Turns the master POA result set into reference ID and account name pairs, or null when
        /// the set is empty.
        /// </summary>
        private List<MasterPOASC> FillPOADetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<MasterPOASC> mMasterPOADetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            // DbDataReader enumerates its current result set as DbDataRecord rows. The query is
            // deferred, so ToList must read every row now, before the caller moves on with
            // NextResult.
            mMasterPOADetailsSC =
                  (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                   select new MasterPOASC
                   {
                       CPOAINTERNALREFID = ReaderHelper.GetString(dr, "CPOAINTERNALREFID"),
                       CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME")
                   }).ToList();
            return mMasterPOADetailsSC;
        }

        /// <summary>
        /// Reads caption, value and BO ID triples. It is used for both the BO and the CDSL sets,
        /// which share these column names.
        /// </summary>
        private List<BODetailsValuesSC> FillBoDetailsValuesSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BODetailsValuesSC> mBODetailsValuesSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mBODetailsValuesSC =
                  (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                   select new BODetailsValuesSC
                   {
                       CCAPTION = ReaderHelper.GetString(dr, "CCAPTION"),
                       CCOLUMNVALUE = ReaderHelper.GetString(dr, "CCOLUMNVALUE"),
                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                   }).ToList();
            return mBODetailsValuesSC;
        }

        /// <summary>
        /// Same shape as the BO helper, keyed by master POA ID instead of BO ID.
        /// </summary>
        private List<POADetailsValuesSC> FillPOADetailsValues(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<POADetailsValuesSC> mPOADetailsValuesSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mPOADetailsValuesSC =
                  (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                   select new POADetailsValuesSC
                   {
                       CCAPTION = ReaderHelper.GetString(dr, "CCAPTION"),
                       CCOLUMNVALUE = ReaderHelper.GetString(dr, "CCOLUMNVALUE"),
                       CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                   }).ToList();
            return mPOADetailsValuesSC;
        }


        #endregion

        /// <summary>
        /// Builds a single signature object from the current set, or null when it has no rows.
        /// </summary>
        private BODetailsValuesSC FillCDSLSign(System.Data.Common.DbDataReader vDbDataReader)
        {
            #region LocalVariables

            BODetailsValuesSC mBODetailsValuesSC = null;
            string[] mColumns;

            #endregion LocalVariables

            #region Initialisation

            // Column names are taken first and handed to TryGetBytes, so the image read is checked
            // against the columns this result set actually has.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            #endregion Initialisation

            #region Execution

            if (!vDbDataReader.HasRows)
                return null;

            mBODetailsValuesSC = ReaderHelper.Single(vDbDataReader,
                                                dr =>
                                                     new BODetailsValuesSC
                                                     {
                                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                         PSIGNATUREIMAGE = ReaderHelper.TryGetBytes(dr, "PSCANNEDIMAGE", mColumns),
                                                     });

            #endregion Execution

            return mBODetailsValuesSC;
        }

    }
}
