/*
 * Loads commission-charge setups for one firm, saves them with an optional upload file, and
 * exports them for download. Each public method creates a new RemissierChargesDAL with the user
 * stored by the constructor. The load method receives a DbDataReader in a callback and reads up to
 * three result sets in order: headers, details and a combo-box source. It packs them into a
 * ListContainer that BLLCompressor.Serialize turns into the ServiceResponse. The private Fill
 * helpers each map one result set and return null rather than an empty list when that set has no
 * rows.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BLL.Masters;
using DAL.DALBase;
using Model;
using Model.Masters;
using DAL.Masters;




namespace BLL.Masters
{
    public class RemissierChargesBLL
    {
        #region Properties

        /// <summary>
        /// User handed to every DAL object this class creates; it is set only by the constructor.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion


        #region Constructors
        public RemissierChargesBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods
        /// <summary>
        /// A code of a single space reads all three result sets. Any other code skips the header
        /// set, so the response carries a null header list alongside that code's details and the
        /// combo source.
        /// </summary>
        public ServiceResponse GetRemissierCharges(int vFirmnumber, string vIcremissierfeescode)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<RemissierChargesSC> mRemissierChargesSC = null;
            List<RemissierChargesDetailSC> mRemissierChargesDetailSC = null;
            ComboBoxSource mComboBoxSource = null;
            RemissierChargesDAL mdbHelper = new RemissierChargesDAL(CurrUserObj);
            mdbHelper.GetRemissierCharges(vFirmnumber, vIcremissierfeescode, delegate(DbDataReader vReader)
            {
                if (vIcremissierfeescode == " ")
                {
                    mRemissierChargesSC = FillRemissierChargesSC(vReader);
                    // Advances from the header rows to the detail rows; the header, detail, combo
                    // order must match the order the DAL returns its result sets.
                    vReader.NextResult();

                    mRemissierChargesDetailSC = FillRemissierChargesDetailSC(vReader);
                    vReader.NextResult();

                    mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "DESC1", "DESC2", false);
                }
                else
                {
                    // Skips the header result set unread, leaving mRemissierChargesSC null for a
                    // specific code.
                    vReader.NextResult();

                    mRemissierChargesDetailSC = FillRemissierChargesDetailSC(vReader);
                    vReader.NextResult();

                    mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "DESC1", "DESC2", false);
                }
            });


            // Collections are added in a fixed order, and any of them may be null when its result
            // set was empty or skipped.
            mListContainer.AddCollection(mRemissierChargesSC, mRemissierChargesDetailSC, mComboBoxSource);
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// When FileName is anything but a single space, it is first passed through
        /// UploadFileBLL.GenerateCSVFile and the returned name replaces it before the DAL save. The
        /// DAL's message is returned unchanged.
        /// </summary>
        public string SaveRemissierCharges(RemiClosingParam vRemiClosingParam,string vUact)
        {
            string ReturnMessage = string.Empty;

            if (vRemiClosingParam.FileName != " ")
                vRemiClosingParam.FileName = UploadFileBLL.GenerateCSVFile(vRemiClosingParam.FileName);
            ReturnMessage = new RemissierChargesDAL(CurrUserObj).SaveRemissierCharges(vRemiClosingParam, vUact);
            return ReturnMessage;
        }

        /// <summary>
        /// The DAL returns a list whose second entry is the export file name and whose first is a
        /// message. When the name is blank the message is passed to DAL.DALException.SendMessage,
        /// and the blank name is still returned if that call returns.
        /// </summary>
        public string ExportToExcelForRemissierChgSetup(string vCOPTION,string vCEXPORTFILENAME,int vNFIRMNUMBER)
        {
            List<string> vFileNameList = new List<string>();
            vFileNameList = new RemissierChargesDAL(CurrUserObj).ExportToExcelForRemissierChgSetup(vCOPTION, vNFIRMNUMBER);
            if (string.IsNullOrWhiteSpace(vFileNameList[1]))
                DAL.DALException.SendMessage(vFileNameList[0]);

            return vFileNameList[1];
        }

        #endregion

        #region Helper

        /// <summary>
        /// Maps every row of the current result set to RemissierChargesSC and leaves the reader at
        /// the end of that set. It returns null, not an empty list, when the set has no rows.
        /// </summary>
        private static List<RemissierChargesSC> FillRemissierChargesSC(DbDataReader vDbDataReader)
        {
            List<RemissierChargesSC> vRemissierChargesSC = null;

            if (!vDbDataReader.HasRows)
                return vRemissierChargesSC;

            return vDbDataReader.Cast<DbDataRecord>()
                .Select(dr => new RemissierChargesSC
                {
                    CREMIFEESCODE = ReaderHelper.GetString(dr, "CREMIFEESCODE"),
                    CREMIFEESDESCRIPTION = ReaderHelper.GetString(dr, "CREMIFEESDESCRIPTION"),
                    NSHARINGPERCENT = ReaderHelper.GetDouble(dr, "NSHARINGPERCENT"),
                    NSHARINGONNET = ReaderHelper.GetDouble(dr, "NSHARINGONNET"),
                    CINDIVIDUALBREAKUP = ReaderHelper.GetString(dr, "CINDIVIDUALBREAKUP"),
                    NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                    NDPID = ReaderHelper.GetInt16(dr, "NDPID"),
                    CRP = ReaderHelper.GetString(dr, "CRP"),
                    CRUPEESPERCENT = ReaderHelper.GetString(dr, "CRUPEESPERCENT")

                }).ToList();
        }

        private static List<RemissierChargesDetailSC> FillRemissierChargesDetailSC(DbDataReader vDbDataReader)
        {
            List<RemissierChargesDetailSC> vRemissierChargesDetailSC = null;
            if (!vDbDataReader.HasRows)
                return null;
        
             // CValueMember is filled from the CDETAILRP column, not from a column of its own
             // name; a detail set with no rows yields null.
             return vDbDataReader.Cast<DbDataRecord>()
                             .Select(dr => new RemissierChargesDetailSC
                             {
                                 NFEESCODE= ReaderHelper.GetInt16(dr,"NFEESCODE"),
                                 CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                                 CValueMember = ReaderHelper.GetString(dr, "CDETAILRP"),
                                 NSHARINGPERCENT = ReaderHelper.GetDouble(dr, "NSHARINGPERCENT"),
                                 NSHARINGONNET = ReaderHelper.GetDouble(dr, "NSHARINGONNET"),
                                 CRUPEESPERCENT = ReaderHelper.GetString(dr, "CRUPEESPERCENT")
                             }).ToList();
        }

        #endregion
    }
}
