/*
 * Loads and exports common upload-file data for the current user by calling a data-layer object
 * and turning its reader result sets into lists. Those lists are packed in fixed positions into a
 * ListContainer and serialized into a ServiceResponse. The get method reads a multi-result-set
 * reader through a callback: one option value fills lookup lists, and any other value fills the
 * record list and the pending-instruction list. The export method returns the data layer's
 * pending-instruction, net balance and mCnb strings plus the recent-export rows. The private Fill
 * methods map the reader's current result set into model objects and return null when it has no
 * rows.
 */
using BelmeRa.Model.Export;
using BelmeRa.Model;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;

namespace BLL.File
{
    public class ExportCommonFileUploadBLL
    {
        /// <summary>
        /// User passed to each data-layer object created here; set once by the constructor.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportCommonFileUploadBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region FTP AUTO
        /// <summary>
        /// Wraps the single string returned by the data layer in a one-item list so it is
        /// serialized the same way as the other list-based responses.
        /// </summary>
        public ServiceResponse GetFtpAutoResponse(string mstring,int vNFirmNumber, string vBatchno)
        {
            ServiceResponse vServiceResponse = new ServiceResponse();
            List<string> vUploadFileSC = new List<string>();

            DAL.File.ExportCommonFileUploadDAL _ExportCommonFileUploadDAL = new DAL.File.ExportCommonFileUploadDAL(CurrUserObj);

            vUploadFileSC.Add(_ExportCommonFileUploadDAL.GetFtpAutoResponse(mstring,vNFirmNumber, vBatchno));

            vServiceResponse = BLLCompressor.Serialize(vUploadFileSC);            
            return vServiceResponse;
        }
        #endregion FTP AUTO

        #region User Rights

        #region Get
        /// <summary>
        /// Returns a serialized container with nine slots in a fixed order: records, exchange,
        /// settlement, CMID, ER exchange, ER settlement and ER CMID lookups, export file names,
        /// then pending instructions. Slots belonging to the branch that did not run stay null, so
        /// callers must read by position.
        /// </summary>
        public ServiceResponse GetExportCommonFileUploadRecords(CommonFileUploadSC vCommonFileUploadSC)
        {
            ServiceResponse vServiceResponse = null;

            List<CommonFileUploadSC> mCommonFileUploadSC = null;

            List<CommonFileUploadSC> mPendingInstructions = null;
            ListContainer vListContainer = new ListContainer();

            ComboBoxSource mExchangeIDCombo = null;
            ComboBoxSource mERExchangeIDCombo = null;

            List<CommonExportSettlementSC> mSettlementIDCombo = null;
            List<ERCommonExportSettlementSC> mERSettlementIDCombo = null;

            List<CommonExportCMIDSC> mCMIDCombo = null;
            List<ERCommonExportCMIDSC> mERCMIDCombo = null;

            ComboBoxSource mExportFileNameCombo = null;

            DAL.File.ExportCommonFileUploadDAL _ExportCommonFileUploadDAL = new DAL.File.ExportCommonFileUploadDAL(CurrUserObj);

            _ExportCommonFileUploadDAL.GetExportCommonFileUploadRecords(vCommonFileUploadSC,
              vReader =>
              {
                  // A coptionlist of exactly one space selects the lookup branch. It skips the
                  // first result set and reads the next seven in order, so it depends on the data
                  // layer returning its result sets in this sequence.
                  if (vCommonFileUploadSC.coptionlist == " ")
                  {
                      vReader.NextResult();

                      mExchangeIDCombo = BLLHelper.FillComboBoxSource(vReader, "CEXCHSHORTCODE", "CEXCHANGEID", false);

                      vReader.NextResult();

                      mSettlementIDCombo = FillCommonExportSettlementSC(vReader);

                      vReader.NextResult();

                      mCMIDCombo = FillCommonExportCMIDSC(vReader);

                      vReader.NextResult();
                      mERExchangeIDCombo = BLLHelper.FillComboBoxSource(vReader, "CEXCHSHORTCODE", "CEXCHANGEID", false);

                      vReader.NextResult();

                      mERSettlementIDCombo = FillERCommonExportSettlementSC(vReader);

                      vReader.NextResult();

                      mERCMIDCombo = FillERCommonExportCMIDSC(vReader);

                      vReader.NextResult();
                      // The eighth result set supplies client names keyed by client BO ID for the
                      // export file name list.
                      mExportFileNameCombo = BLLHelper.FillComboBoxSource(vReader, "CCLIENTNAME", "CCLIENTBOID", false);


                  }
                  else
                  {
                      // Any other coptionlist, null included, reads the first result set as the
                      // record list.
                      mCommonFileUploadSC = FillCommonFileUploadSC(vReader);

                      // Eight NextResult calls skip the seven lookup sets and land on the ninth,
                      // which holds pending instructions. Adding or removing a result set in the
                      // data layer shifts this count.
                      vReader.NextResult();
                      vReader.NextResult();
                      vReader.NextResult();
                      vReader.NextResult();
                      vReader.NextResult();
                      vReader.NextResult();
                      vReader.NextResult();
                      vReader.NextResult();
                      mPendingInstructions = FillCommonFileUploadSC(vReader);
                  }
              }
            );

            // All nine slots are added even when null, so each list keeps the same position in
            // both branches.
            vListContainer.AddCollection(new object[] { mCommonFileUploadSC, mExchangeIDCombo, mSettlementIDCombo, mCMIDCombo, mERExchangeIDCombo, mERSettlementIDCombo, mERCMIDCombo, mExportFileNameCombo, mPendingInstructions
                    });

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }
        #endregion Get

        #region 

        /// <summary>
        /// Runs the export through the data layer, which returns the pending-instruction text and
        /// sets the net balance and mCnb strings through out parameters, while the callback fills
        /// the recent-export list. The container holds these four values in that order.
        /// </summary>
        public ServiceResponse ExportCommonFileRecords(CommonFileUploadSC vCommonFileUploadSC)
        {
            ServiceResponse vServiceResponse = null;

            ListContainer vListContainer = new ListContainer();

            string mPendingInstructions = null;
            string mNetBalanceAmount = null;
            string mCnb = null;
            List<CommonFileRecentExportSC> mCommonFileRecentExportSC = null;

            DAL.File.ExportCommonFileUploadDAL _ExportCommonFileUploadDAL = new DAL.File.ExportCommonFileUploadDAL(CurrUserObj);

            mPendingInstructions = _ExportCommonFileUploadDAL.ExportCommonFileRecords(vCommonFileUploadSC, out mNetBalanceAmount, out mCnb,
                vReader =>
                {
                    mCommonFileRecentExportSC = FillCommonFileRecentExportSC(vReader);

                }
                );

            vListContainer.AddCollection(new object[] { mPendingInstructions, mNetBalanceAmount, mCnb, mCommonFileRecentExportSC
                    });

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        #endregion

        #endregion User Rights

        #region Fill Methods

        /// <summary>
        /// Maps every row of the reader's current result set to a CommonFileUploadSC. ToList reads
        /// all rows at once, which has to happen before the caller advances with NextResult.
        /// </summary>
        private static List<CommonFileUploadSC> FillCommonFileUploadSC(DbDataReader vDbDataReader)
        {
            List<CommonFileUploadSC> vCommonFileUploadSC = null;

            // An empty result set yields null rather than an empty list, and that null is what
            // lands in the container slot.
            if (vDbDataReader.HasRows)
            {
                // CSERIALNO joins the CSLIPNO and NSERIALNO strings with no separator, so slip
                // "A12" and serial "3" give "A123".
                vCommonFileUploadSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonFileUploadSC
                {
                    NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                    CINSTRUCTIONTYPE = ReaderHelper.GetString(dr, "CINSTRUCTIONTYPE"),
                    CSERIALNO = ReaderHelper.GetString(dr, "CSLIPNO") + ReaderHelper.GetString(dr, "NSERIALNO"),
                    DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    CEXCHCODE = ReaderHelper.GetString(dr, "CEXCHCODE"),
                    CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                    CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                    CCOUNTERCDSLBOID = ReaderHelper.GetString(dr, "CCOUNTERCDSLBOID"),
                    CCOUNTERDPID = ReaderHelper.GetString(dr, "CCOUNTERDPID"),
                    CSTATUSREMARK = ReaderHelper.GetString(dr, "CSTATUSREMARK"),

                }).ToList();
            }
            return vCommonFileUploadSC;
        }


        #region CommonExportSettlementSC

        /// <summary>
        /// The settlement and CMID fills, plain and ER, all read the short code, exchange ID and
        /// file type columns. The settlement lists add the settlement type, and the CMID lists add
        /// CCMID.
        /// </summary>
        private static List<CommonExportSettlementSC> FillCommonExportSettlementSC(DbDataReader vDbDataReader)
        {
            List<CommonExportSettlementSC> vCommonExportSettlementSC = null;

            if (vDbDataReader.HasRows)
            {
                vCommonExportSettlementSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonExportSettlementSC
                {
                    CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                    CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                    NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")

                }).ToList();
            }
            return vCommonExportSettlementSC;
        }
        #endregion CommonExportSettlementSC

        #region ERCommonExportSettlementSC

        /// <summary>
        /// Same columns as the plain settlement fill, but builds the ER model type.
        /// </summary>
        private static List<ERCommonExportSettlementSC> FillERCommonExportSettlementSC(DbDataReader vDbDataReader)
        {
            List<ERCommonExportSettlementSC> vERCommonExportSettlementSC = null;

            if (vDbDataReader.HasRows)
            {
                vERCommonExportSettlementSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ERCommonExportSettlementSC
                {
                    CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                    CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                    NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")

                }).ToList();
            }
            return vERCommonExportSettlementSC;
        }
        #endregion ERCommonExportSettlementSC

        #region CommonExportCMIDSC

        private static List<CommonExportCMIDSC> FillCommonExportCMIDSC(DbDataReader vDbDataReader)
        {
            List<CommonExportCMIDSC> vCommonExportCMIDSC = null;

            if (vDbDataReader.HasRows)
            {
                vCommonExportCMIDSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonExportCMIDSC
                {
                    CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                    NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")

                }).ToList();
            }
            return vCommonExportCMIDSC;
        }
        #endregion CommonExportCMIDSC

        #region ERCommonExportCMIDSC

        /// <summary>
        /// Mirror of the CMID fill for the ER model type; returns null when the set has no rows.
        /// </summary>
        private static List<ERCommonExportCMIDSC> FillERCommonExportCMIDSC(DbDataReader vDbDataReader)
        {
            List<ERCommonExportCMIDSC> vERCommonExportCMIDSC = null;

            if (vDbDataReader.HasRows)
            {
                vERCommonExportCMIDSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ERCommonExportCMIDSC
                {
                    CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                    NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")

                }).ToList();
            }
            return vERCommonExportCMIDSC;
        }
        #endregion ERCommonExportCMIDSC
        #region CommonFileRecentExportSC

        /// <summary>
        /// Maps the rows passed to the export callback into recent-export entries. The
        /// import/export date and time are read as strings, while the file dates are read as
        /// DateTime values.
        /// </summary>
        private static List<CommonFileRecentExportSC> FillCommonFileRecentExportSC(DbDataReader vDbDataReader)
        {
            List<CommonFileRecentExportSC> vCommonFileRecentExportSC = null;

            if (vDbDataReader.HasRows)
            {
                vCommonFileRecentExportSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonFileRecentExportSC
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CFILEDESCRIPTION = ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
                    CFILENAME = ReaderHelper.GetString(dr, "CFILENAME"),
                    CFILETYPE = ReaderHelper.GetString(dr, "CFILETYPE"),
                    CFILEDIR = ReaderHelper.GetString(dr, "CFILEDIR"),
                    CUSERNAME = ReaderHelper.GetString(dr, "CUSERNAME"),
                    CIMPEXPDATE = ReaderHelper.GetString(dr, "CIMPEXPDATE"),
                    CIMPEXPTIME = ReaderHelper.GetString(dr, "CIMPEXPTIME"),
                    NNOOFRECORDS = ReaderHelper.GetInt32(dr, "NNOOFRECORDS"),
                    COPTION = ReaderHelper.GetString(dr, "COPTION"),
                    CIMPEXPSTATUS = ReaderHelper.GetString(dr, "CIMPEXPSTATUS"),
                    CFILECODE = ReaderHelper.GetString(dr, "CFILECODE"),
                    DFILEDATE = ReaderHelper.GetDateTime(dr, "DFILEDATE"),
                    DFILEDATEFROM = ReaderHelper.GetDateTime(dr, "DFILEDATEFROM"),
                    CFILETIME = ReaderHelper.GetString(dr, "CFILETIME")
                }).ToList();
            }
            return vCommonFileRecentExportSC;
        }
        #endregion CommonFileRecentExportSC

        #endregion Fill Methods
    }
}
