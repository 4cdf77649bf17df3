/*
 * Loads and saves DIS verify/unverify records, for clients and for POA accounts, on behalf of the
 * current user. Each public method builds a new DISVerifyUnverifyDAL from the stored UserSC. The
 * Get methods hand the DAL a callback that maps the open reader into model lists, pack those lists
 * into a ListContainer, and return what BLLCompressor.Serialize makes of it. The client query is
 * read as two result sets in a fixed order, while the POA query is read as one. The Save methods
 * first pass the file name through UploadFileBLL.GenerateCSVFile and then return the DAL's message
 * string unchanged.
 */
#region INCLUDE
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
#endregion
namespace BLL.Masters
{
    /// <summary>
    /// The only state is the user object, so each call stands alone and the methods can be called
    /// in any order.
    /// </summary>
    public sealed class DISVerifyUnverifyBLL
    {
        #region -- Default Properties --
        /// <summary>
        /// Set once by the constructor and passed to every DAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region -- Constructor --

        /// <summary>
        /// Initializes a new instance of the <see cref="DISVerifyUnverifyBLL"/> class.
        /// </summary>
        public DISVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region -- Methods --

        /// <summary>
        /// Gets the DIS verify unverify.        
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetDISVerifyUnverify(int vFirmNumber, string coption, string dFromDate, string dToDate)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vContainer = null;
            DAL.Masters.DISVerifyUnverifyDAL vDISVerifyUnverifyDAL = null;
            List<DISVerifyUnverifySC> mlistDIS = null;
            List<POADetailsSC> mlistpoadetails = null;
            vContainer = new ListContainer();
            // The callback runs inside the DAL call, so both lists are set only once it returns.
            // The first result set holds the DIS rows and the second holds the POA details, and
            // swapping the two Fill calls would map columns from the wrong set.
            vDISVerifyUnverifyDAL = new DAL.Masters.DISVerifyUnverifyDAL(CurrUserObj); vDISVerifyUnverifyDAL.GetDISVerifyUnverify(vFirmNumber, coption, dFromDate, dToDate, delegate(DbDataReader vReader)
            {
                mlistDIS = FillDISVeriFyUnVerify(vReader);
                // FillDISVeriFyUnVerify ends in ToList, so the first set is read to the end before
                // the reader moves on. A query left unread at this point would enumerate the
                // second set's rows instead.
                vReader.NextResult();
                mlistpoadetails = FillPOADetails(vReader);
            });

            // An empty first set makes FillDISVeriFyUnVerify return null, and that case goes to
            // SendMessage instead of the container. If SendMessage returns, the POA list, when
            // present, becomes the first collection in the container.
            if (mlistDIS == null) { DAL.DALException.SendMessage("No Data Found"); }
            else
            {
                vContainer.AddCollection(mlistDIS);
            }
            // POA details are optional: an empty second set leaves them out of the container
            // instead of adding null.
            if (mlistpoadetails != null)
            {
                vContainer.AddCollection(mlistpoadetails);
            }
            // The container is passed by ref to BLLCompressor.Serialize, and its result is
            // returned as is.
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Gets the POA DIS verify unverify.
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetPOADISVerifyUnverify(int vFirmNumber, string coption, string dFromDate, string dToDate)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vContainer = new ListContainer();
            DAL.Masters.DISVerifyUnverifyDAL vDISVerifyUnverifyDAL = null;
            List<DISVerifyUnverifySC> mlistPOADIS = null;

            vDISVerifyUnverifyDAL = new DAL.Masters.DISVerifyUnverifyDAL(CurrUserObj);
            // Only one result set is read here, so no NextResult call is needed.
            vDISVerifyUnverifyDAL.GetPOADISVerifyUnverify(vFirmNumber, coption, dFromDate, dToDate, delegate(DbDataReader vReader)
            {
                mlistPOADIS = FillPOADISVerifyUnverify(vReader);
            });

            // If SendMessage returns, the container is serialized empty.
            if (mlistPOADIS == null) { DAL.DALException.SendMessage("No Data Found"); }
            else
            {
                vContainer.AddCollection(mlistPOADIS);
            }
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return vServiceResponse;
        }

        public string SaveDISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {
            string vMessage = string.Empty;
            // The caller's name is replaced by the one GenerateCSVFile returns, and only that name
            // reaches the DAL.
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            // The DAL's message goes back unchanged, and this method adds no check of its own.
            vMessage = new DAL.Masters.DISVerifyUnverifyDAL(CurrUserObj).SaveDISVerifyUnverify(vFirmNumber, vICFileName, vWindowTypeString);
            return vMessage;
        }

        /// <summary>
        /// Saves the POA DIS verify unverify.        
        /// </summary>
        /// <param name="vFirmNumber">The firm number.</param>
        /// <param name="vICFileName">Name of the v ic file.</param>
        /// <param name="vWindowTypeString">The window type string.</param>
        /// <returns></returns>
        public string SavePOADISVerifyUnverify(int vFirmNumber, string vICFileName, string vWindowTypeString)
        {
            string vMessage = string.Empty;
            // This takes the same two steps as SaveDISVerifyUnverify but ends in the DAL's POA
            // save call.
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            vMessage = new DAL.Masters.DISVerifyUnverifyDAL(CurrUserObj).SavePOADISVerifyUnverify(vFirmNumber, vICFileName, vWindowTypeString);
            return vMessage;
        }
        #endregion

        #region Local Method

        /// <summary>
        /// Fills the DIS verify unverify list.        
        /// </summary>
        /// <param name="vReader">The reader.</param>
        /// <returns></returns>
        private List<DISVerifyUnverifySC> FillDISVeriFyUnVerify(DbDataReader vReader)
        {
            List<DISVerifyUnverifySC> vClientList = null;
            // Returning null instead of an empty list is what lets GetDISVerifyUnverify report "No
            // Data Found" with a plain null test.
            if (!vReader.HasRows) { return null; }
            // Casting the reader walks the current result set one record at a time, and ToList
            // reads it to the end before returning.
            vClientList = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new DISVerifyUnverifySC
                           {
                               // Most properties take the column of the same name, except
                               // DISSUEDATE, which comes from DISSUEDON, and NBOOKNO, which comes
                               // from NBOOKNUMBER. Renaming a query column means changing the
                               // matching string here.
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
            return vClientList;
        }

        /// <summary>
        /// Fills the POA details.        
        /// </summary>
        /// <param name="vReader">The reader.</param>
        /// <returns></returns>
        private List<POADetailsSC> FillPOADetails(DbDataReader vReader)
        {
            List<POADetailsSC> vClientList = null;
            // Null on an empty set is what makes GetDISVerifyUnverify leave this list out.
            if (!vReader.HasRows) { return null; }
            // Each row becomes one POADetailsSC with five string fields.
            vClientList = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new POADetailsSC
                           {
                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                               CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                               CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                               CPOAID = ReaderHelper.GetString(dr, "CPOAID"),                               
                               CHOLDER = ReaderHelper.GetString(dr, "CHOLDER")
                           }).ToList();
            return vClientList;
        }


        /// <summary>
        /// Fills the POA DIS verify unverify list.        
        /// </summary>
        /// <param name="vReader">The reader.</param>
        /// <returns></returns>
        private List<DISVerifyUnverifySC> FillPOADISVerifyUnverify(DbDataReader vReader)
        {
            List<DISVerifyUnverifySC> vClientList = null;
            if (!vReader.HasRows) { return null; }
            vClientList = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new DISVerifyUnverifySC
                           {
                               // POA rows reuse DISVerifyUnverifySC: the master POA id fills
                               // CCLIENTBOID and the account name fills CCLIENTNAME, so both Get
                               // methods return the same shape. The column names here are written
                               // in lower case, unlike those in FillDISVeriFyUnVerify.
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
            return vClientList;
        }
        #endregion
    }
}
