/*
 * Reads and saves the fee slabs for one fee code. GetBSDAChargesDetails gets the fee description
 * and AMC calculation value from BSDAChargesDAL as out parameters and the slab rows through a
 * callback. It then serializes a header object followed by the slab list. Saving converts the
 * uploaded file name to a CSV name before handing the whole object to the DAL. Debt bounds on each
 * slab pass through debtfromvalue, which blanks them for one fixed start date.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.ServiceModel;
using Model;
using Model.Masters;
using Model.Authentication;
using System.Data.SqlClient;
using System.Data.Common;
using DAL.Masters;
using DAL;
#endregion
namespace BLL.Masters
{
    public sealed class BSDAChargesBLL
    {
        #region Constructor

        /// <param name="vCurrUserObj">User Information of logged user</param>
        public BSDAChargesBLL(UserSC vCurrUserObj)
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



        #region statichelpers

        /// <summary>
        /// Returns null when the from-date, formatted as day/month/year in the invariant culture,
        /// equals the fixed date in the test, so any time of day is ignored. Otherwise it returns
        /// the amount unchanged, with zero giving zero. Example: 500 with any other from-date gives
        /// 500.
        /// </summary>
        public static double? debtfromvalue(double namt, DateTime vfromdate)
        {
            if (vfromdate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) == "01/01/2016")
                return null;
            else if (namt == 0)
                return 0;
            else
            {
                return namt;
            }
        }
        #endregion
        /// <summary>
        /// To Get BSDACharges report
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetBSDAChargesDetails(int vNFIRMNUMBER, string vFeesCode, string vIUACT)
        {
            #region Constants
            #endregion Constants

            #region LocalVariables

            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            string mCFEESDESC;
            string mCAMCCAL;
            List<Model.Masters.BSDAChargesDetailsSC> mBSDAChargesDetailsSC;
            #endregion LocalVariables

            #region Execution

            mCFEESDESC = string.Empty;
            mCAMCCAL = string.Empty;
            mBSDAChargesDetailsSC = null;
            // The out values are set only once this call returns, which is why the header object
            // is built after it.
            new BSDAChargesDAL(CurrUserObj).GetBSDAChargesDetails(vNFIRMNUMBER, vFeesCode, vIUACT, out mCFEESDESC, out mCAMCCAL, vReader =>
             {
                 mBSDAChargesDetailsSC = FillBSDAChargesDetailsSC(vReader);
             });
            // The header carries the firm, fee code and the two DAL out values, and is added ahead
            // of the slab list.
            BSDAChargesSC mBSDAChargesSC = new BSDAChargesSC() { NFIRMNUMBER = vNFIRMNUMBER, CFEESCODE = vFeesCode, CFEESDESC = mCFEESDESC, CAMCCAL = mCAMCCAL };

            mListContainer.AddCollection(mBSDAChargesSC, mBSDAChargesDetailsSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            #endregion Execution

            return mServiceResponse;

        }
        #region SaveBranchDetails
        /// <summary>
        /// To Save BSDA charges details
        /// </summary>
        /// <param name="vBSDAChargesSC"></param>
        /// <returns></returns>
        public string SaveBSDAChargesDetails(Model.Masters.BSDAChargesSC vBSDAChargesSC)
        {
            #region Declarations
            string mStatus = string.Empty;
            #endregion
            #region Execution
            // Overwrites CFILENAME on the caller's object with the converted CSV name before the
            // DAL save.
            vBSDAChargesSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBSDAChargesSC.CFILENAME);
            mStatus = new BSDAChargesDAL(CurrUserObj).SaveBSDAChargesDetails(vBSDAChargesSC);
            #endregion

            return mStatus;
        }
        #endregion
        #region static helpers
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private List<BSDAChargesDetailsSC> FillBSDAChargesDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            // An empty set gives null rather than an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            List<BSDAChargesDetailsSC> mBSDAChargesDetails = null;
            mBSDAChargesDetails =
            (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
             select new BSDAChargesDetailsSC
             {
                 // Both debt bounds are tested against DFROMDATE, so a row starting on the fixed
                 // date gets null for NFROMDEBTVALUE and NTODEBTVALUE alike. The holding bounds
                 // and the AMC charge are read as they are.
                 NFROMVALUE = ReaderHelper.GetDouble(dr, "NFROMHOLDINGVALUE"),
                 NTOVALUE = ReaderHelper.GetDouble(dr, "NTOHOLDINGVALUE"),
                 NAMCVALUE = ReaderHelper.GetDouble(dr, "NAMCCHARGE"),
                 CSELECTFEECODE = ReaderHelper.GetString(dr, "CBSDAFEESCODE"),
                 CSELECTFEEDESC = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                 DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                 DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                 NFROMDEBTVALUE = debtfromvalue(ReaderHelper.GetDouble(dr, "NFROMDEBTVALUE"), ReaderHelper.GetDateTime(dr, "DFROMDATE")),
                 NTODEBTVALUE = debtfromvalue(ReaderHelper.GetDouble(dr, "NTODEBTVALUE"), ReaderHelper.GetDateTime(dr, "DFROMDATE"))
             }).ToList();
            return mBSDAChargesDetails;
        }


        #endregion

    }
}
