/*
 * Loads and saves branch master data and starts its spreadsheet export. getBranchDetails has
 * BranchMasterDAL run one query and reads its four result sets in order inside the callback:
 * branch rows, region rows, then two combo-box sources for branch status and trained-in values.
 * These are added to a ListContainer and serialized by BLLCompressor. Saving and exporting pass
 * straight through to BranchMasterDAL with the stored user. The export hands its message on when
 * no file name comes back.
 */
#region NameSpaces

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

using System.Data.SqlClient;
using System.Data.Common;
using Ionic.Zip;
using System.Text;

#endregion
using System.Data;

namespace BLL.Masters
{
    /// <summary>
    /// Holds only the user given to its constructor; each call creates a new BranchMasterDAL with
    /// it.
    /// </summary>
    public sealed class BranchMasterBLL
    {
        #region Constructor

        /// <param name="vCurrUserObj">User Information of logged user</param>
        public BranchMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the current user related object.
        /// </summary>
        /// <value>The GETClient current USER OBJ.</value>
        private UserSC CurrUserObj { get; set; }
        #endregion Properties

        /// <summary>
        /// To Get branch details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public ServiceResponse getBranchDetails(int vFirmNumber)
        {
            #region Constants
            #endregion Constants

            #region LocalVariables

            BranchMasterDAL mBranchMasterDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            List<BranchMasterSC> mBranchDetails = null;
            List<RegionMasterSC> mRegionMasterDetails = null;
            ComboBoxSource mBranchStatusSource = new ComboBoxSource();
            ComboBoxSource mpersontrainedSource = new ComboBoxSource();
            #endregion LocalVariables

            #region Execution

            mBranchMasterDAL = new BranchMasterDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // The order of NextResult calls must match the order in which the query returns its
            // sets, because each fill reads only the set the reader is currently on.
            mBranchMasterDAL.GetBranchDetails(vFirmNumber, vReader =>
            {
                mBranchDetails = FillBranchMasterSC(vReader);
                vReader.NextResult();
                mRegionMasterDetails = FillRegionMasterSC(vReader);
                vReader.NextResult();
                // The status combo shows CBRSTATUSDESC and stores CBRSTATUS. The trained-in combo
                // uses CTRDESC as both display text and value.
                mBranchStatusSource = BLLHelper.FillComboBoxSource(vReader, "CBRSTATUSDESC", "CBRSTATUS", false);
                vReader.NextResult();
                mpersontrainedSource = BLLHelper.FillComboBoxSource(vReader, "CTRDESC", "CTRDESC", false);

            });
            // Empty branch or region sets arrive here as null, because the fill helpers return
            // null rather than an empty list.
            mListContainer.AddCollection(mBranchDetails, mRegionMasterDetails, mBranchStatusSource, mpersontrainedSource);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            #endregion Execution

            return mServiceResponse;

        }
        #region SaveBranchDetails
        /// <summary>
        /// To Save branch details
        /// </summary>
        /// <param name="vBranchMasterSC"></param>
        /// <returns></returns>
        public string SaveBranchDetails(BranchMasterSC vBranchMasterSC, string vUAct)
        {

            #region Declarations
            string mStatus = string.Empty;
            #endregion
            #region Execution

            // vUAct is passed on unchanged, and the DAL's status text is returned as is.
            mStatus = new BranchMasterDAL(CurrUserObj).SaveBranchDetails(vBranchMasterSC, vUAct);
            #endregion

            return mStatus;
        }
        #endregion
        #region Exporttoexcel
        public string ExportToExcelForBranchMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> mExportList = new List<string>();
            // The DAL returns a list whose second entry holds the exported file name and whose
            // first holds a message.
            mExportList = new BranchMasterDAL(CurrUserObj).ExportToExcelForBranchMasterSetup(vCOPTION, vNFIRMNUMBER);
            // When the file name is null or blank, the message is passed to
            // DALException.SendMessage. The second entry is what the method returns.
            if (string.IsNullOrWhiteSpace(mExportList[1]))
                DALException.SendMessage(mExportList[0]);
            return mExportList[1];
        }
        #endregion
        #region static helpers
        /// <summary>
        /// Maps region rows to firm number, region code and region name, or returns null for an
        /// empty set.
        /// </summary>
        private static List<RegionMasterSC> FillRegionMasterSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RegionMasterSC> mRegionMasterDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mRegionMasterDetailsSC =
             (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
              select new RegionMasterSC
              {
                  NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                  CREGIONCODE = ReaderHelper.GetString(dr, "cRoCode"),
                  CREGIONNAME = ReaderHelper.GetString(dr, "cRoName"),
              }).ToList();
            return mRegionMasterDetailsSC;
        }


        /// <summary>
        /// Public and static, unlike the region helper. Returns null when the set has no rows;
        /// otherwise ToList reads every row before the caller advances the reader.
        /// </summary>
        public static List<BranchMasterSC> FillBranchMasterSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BranchMasterSC> mBranchMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mBranchMasterSC =
             (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
              select new BranchMasterSC
              {
                  // CTRDESC repeats CPERSONTRAINEDIN, and DDEACTIVATEDATEAC repeats
                  // ddeactivatedate, so each pair holds the same value. CBRSTATUS is the first
                  // character of CBRANCHSTATUS, or a single space when that is null or blank. For
                  // example, a status of Open gives O.
                  CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode"),
                  CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                  CBRANCHADD1 = ReaderHelper.GetString(dr, "cBranchAddress1"),
                  CBRANCHADD2 = ReaderHelper.GetString(dr, "cBranchAddress2"),
                  CBRANCHADD3 = ReaderHelper.GetString(dr, "cBranchAddress3"),
                  CBRANCHCOUNTRY = ReaderHelper.GetString(dr, "cBranchCountry"),
                  CBRANCHSTATE = ReaderHelper.GetString(dr, "cBranchState"),
                  CBRANCHCITY = ReaderHelper.GetString(dr, "cBranchCity"),
                  CBRANCHPIN = ReaderHelper.GetString(dr, "cBranchzip"),
                  CBRANCHPHONE = ReaderHelper.GetString(dr, "cBranchPhone1"),
                  CBRANCHFAX = ReaderHelper.GetString(dr, "cBranchFax"),
                  CBRANCHEMAIL = ReaderHelper.GetString(dr, "cBranchEmail"),
                  CREGIONCODE = ReaderHelper.GetString(dr, "cRoCode"),
                  NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                  NDPID = ReaderHelper.GetInt32(dr, "nDpId"),
                  CCONTACTPERSON = ReaderHelper.GetString(dr, "CCONTACTPERSON"),
                  CDESIGNATION = ReaderHelper.GetString(dr, "CDESIGNATION"),
                  CPERSONTRAINEDIN = ReaderHelper.GetString(dr, "CPERSONTRAINEDIN"),
                  CTRDESC = ReaderHelper.GetString(dr, "CPERSONTRAINEDIN"),
                  CBRANCHSTATUS = ReaderHelper.GetString(dr, "CBRANCHSTATUS"),
                  CBRSTATUS = !string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "CBRANCHSTATUS")) ? ReaderHelper.GetString(dr, "CBRANCHSTATUS").Substring(0, 1) : " ",
                  CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                  DDEACTIVATEDATE = ReaderHelper.GetNullableDateTime(dr, "ddeactivatedate"),
                  DDEACTIVATEDATEAC = ReaderHelper.GetNullableDateTime(dr, "ddeactivatedate"),
                  DACTIVATEDATE = ReaderHelper.GetNullableDateTime(dr, "DACTIVATEDATE"),
              }).ToList();
            return mBranchMasterSC;
        }

        #endregion
    }
}
