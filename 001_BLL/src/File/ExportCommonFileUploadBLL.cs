/*
 * Loads the data behind the common file export screen and runs the export, turning DAL result sets
 * into model lists that go back to the caller as one serialized ServiceResponse. Each public
 * method creates a fresh ExportCommonFileUploadDAL with the stored user. It hands that DAL a
 * callback that reads the DbDataReader, then packs whatever the callback filled into a
 * ListContainer in a fixed order. The private Fill helpers each map the reader's current result
 * set to a list, returning null rather than an empty list when that set has no rows, so every slot
 * in a response may be null.
 */
using Model;
using Model.Export;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.File
{
    public class ExportCommonFileUploadBLL
    {
        /// <summary>
        /// User handed to every DAL this class creates; set once in the constructor and not changed
        /// afterwards.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportCommonFileUploadBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Takes the single string the DAL returns for the given text, firm number and batch number
        /// and wraps it in a one-element list, so it is serialized like the other list responses.
        /// </summary>
        public ServiceResponse GetFtpAutoResponse(string mstring, int vNFirmNumber, string vBatchno)
        {
            ServiceResponse vServiceResponses = new ServiceResponse();
            List<string> mstringResponse = new List<string>();

            DAL.File.ExportCommonFileUploadDAL ExportCommonFileUploadDALObj = new DAL.File.ExportCommonFileUploadDAL(this.CurrUserObj);

            mstringResponse.Add(ExportCommonFileUploadDALObj.GetFtpAutoResponse(mstring, vNFirmNumber, vBatchno));
            vServiceResponses = BLLCompressor.Serialize((object)mstringResponse);
            return vServiceResponses;
        }

        /// <summary>
        /// Serves two requests from one DAL call, chosen by coptionlist. A single space asks for
        /// the filter lists: that branch skips the first result set and reads sets two to eight as
        /// combo sources. Any other value asks for instruction records: that branch reads set one,
        /// then skips ahead to read set nine as pending instructions.
        /// </summary>
        public ServiceResponse GetExportCommonFileUploadRecords(CommonFileUploadSC vCommonFileUploadSC)
        {
            ServiceResponse vServiceResponse = null;
            // These locals start null and only the branch chosen below fills its own; the rest
            // reach the container as null.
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



            DAL.File.ExportCommonFileUploadDAL vExportCommonFileUploadDAL = new DAL.File.ExportCommonFileUploadDAL(this.CurrUserObj);

            vExportCommonFileUploadDAL.GetExportCommonFileUploadRecords(vCommonFileUploadSC, vReader =>
            {
                // Exact match on one space character; null, empty or any other string falls to the
                // else branch.
                if (vCommonFileUploadSC.coptionlist == " ")
                {
                    // Moves past the first result set, which this branch never reads.
                    vReader.NextResult();
                    // CEXCHSHORTCODE is the shown text and NEXCHANGEID the value.
                    mExchangeIDCombo = BLLHelper.FillComboBoxSource(vReader, "CEXCHSHORTCODE", "NEXCHANGEID", false);

                    vReader.NextResult();
                    mSettlementIDCombo = FillCommonExportSettlementSC(vReader);

                    vReader.NextResult();
                    mCMIDCombo = FillCommonExportCMIDSC(vReader);

                    vReader.NextResult();
                    // The ER sets repeat the shape of sets two to four: exchanges, then settlement
                    // rows, then CMID rows.
                    mERExchangeIDCombo = BLLHelper.FillComboBoxSource(vReader, "CEXCHSHORTCODE", "NEXCHANGEID", false);

                    vReader.NextResult();
                    mERSettlementIDCombo = FillERCommonExportSettlementSC(vReader);

                    vReader.NextResult();
                    mERCMIDCombo = FillERCommonExportCMIDSC(vReader);

                    vReader.NextResult();
                    // CCLIENTNAME is the shown text and CCLIENTBOID the value.
                    mExportFileNameCombo = BLLHelper.FillComboBoxSource(vReader, "CCLIENTNAME", "CCLIENTBOID", false);

                }
                else
                {
                    // Reads the first result set as instruction records before any NextResult
                    // call.
                    mCommonFileUploadSC = FillCommonFileUploadSC(vReader);

                    // Eight advances step over the seven combo sets and land on the ninth result
                    // set. Changing this count, or the order in which the DAL returns sets,
                    // changes which set is read as pending instructions.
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
            });

            // Position in this array is what the caller relies on: records, the seven filter
            // lists, then pending instructions. Slots the chosen branch did not fill stay null.
            vListContainer.AddCollection(new object[] { mCommonFileUploadSC, mExchangeIDCombo, mSettlementIDCombo,
            mCMIDCombo,mERExchangeIDCombo,mERSettlementIDCombo,mERCMIDCombo, mExportFileNameCombo, mPendingInstructions});
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }


        /// <summary>
        /// Runs the export through the DAL. The DAL returns a result string and fills the file name
        /// and path through ref arguments, while the callback reads the recent export history from
        /// the reader it is given.
        /// </summary>
        public ServiceResponse ExportCommonFileRecords(CommonFileUploadSC vCommonFileUploadSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer= new ListContainer();

            string mCommonFileUploadSC = null;
            string mFileName = null;
            string mFilepath = null;

            List<CommonFileRecentExportSC> mCommonFileRecentExportSC = null;




            DAL.File.ExportCommonFileUploadDAL vExportCommonFileUploadDAL = new DAL.File.ExportCommonFileUploadDAL(this.CurrUserObj);

            mCommonFileUploadSC = vExportCommonFileUploadDAL.ExportCommonFileRecords(vCommonFileUploadSC, ref mFileName, ref mFilepath, vReader =>
            {
                    mCommonFileRecentExportSC = FillCommonFileRecentExportSC(vReader);


            });

            // Order is result string, file name, file path, history list; the history is null when
            // the reader has no rows.
            vListContainer.AddCollection(new object[] { mCommonFileUploadSC,mFileName,mFilepath, mCommonFileRecentExportSC });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }



        /// <summary>
        /// Maps every row of the current result set. ToList reads to the end of the set, so a
        /// caller must call NextResult before reading another set.
        /// </summary>
        private static List<CommonFileUploadSC> FillCommonFileUploadSC(DbDataReader vDbDataReader)
        {
            List<CommonFileUploadSC> vCommonFileUploadSC = null;

            // An empty set gives null, not an empty list; every Fill helper here follows the same
            // rule.
            if (!vDbDataReader.HasRows) { return null; }

            // CSERIALNO joins CSLIPNO and NSERIALNO with no separator, so for example "S1" and "7"
            // give "S17".
            vCommonFileUploadSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonFileUploadSC
            {
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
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
                CSTATUSREMARK = ReaderHelper.GetString(dr, "CSTATUSREMARK")
            }).ToList();
            return vCommonFileUploadSC;
        }

        /// <summary>
        /// Each settlement row carries its exchange short code and settlement type, plus
        /// NEXCHANGEID and NFILETYPE read as 64-bit values.
        /// </summary>
        private static List<CommonExportSettlementSC> FillCommonExportSettlementSC(DbDataReader vDbDataReader)
        {
            List<CommonExportSettlementSC> vCommonExportSettlementSC = null;

            if (!vDbDataReader.HasRows) { return null; }

            vCommonExportSettlementSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonExportSettlementSC
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                NEXCHANGEID = ReaderHelper.GetInt64(dr, "NEXCHANGEID"),
                NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")
            }).ToList();
            return vCommonExportSettlementSC;
        }

        /// <summary>
        /// Same columns and mapping as FillCommonExportSettlementSC, producing the ER model type
        /// for the set read after the ER exchanges.
        /// </summary>
        private static List<ERCommonExportSettlementSC> FillERCommonExportSettlementSC(DbDataReader vDbDataReader)
        {
            List<ERCommonExportSettlementSC> vERCommonExportSettlementSC = null;

            if (!vDbDataReader.HasRows) { return null; }

            vERCommonExportSettlementSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ERCommonExportSettlementSC
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                NEXCHANGEID = ReaderHelper.GetInt64(dr, "NEXCHANGEID"),
                NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")
            }).ToList();
            return vERCommonExportSettlementSC;
        }


        /// <summary>
        /// CMID rows carry the exchange short code and CCMID, plus the same 64-bit NEXCHANGEID and
        /// NFILETYPE columns as the settlement helper.
        /// </summary>
        private static List<CommonExportCMIDSC> FillCommonExportCMIDSC(DbDataReader vDbDataReader)
        {
            List<CommonExportCMIDSC> vCommonExportCMIDSC = null;

            if (!vDbDataReader.HasRows) { return null; }

            vCommonExportCMIDSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonExportCMIDSC
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                NEXCHANGEID = ReaderHelper.GetInt64(dr, "NEXCHANGEID"),
                NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")
            }).ToList();
            return vCommonExportCMIDSC;
        }

        /// <summary>
        /// Same mapping as FillCommonExportCMIDSC, producing the ER model type.
        /// </summary>
        private static List<ERCommonExportCMIDSC> FillERCommonExportCMIDSC(DbDataReader vDbDataReader)
        {
            List<ERCommonExportCMIDSC> vERCommonExportCMIDSC = null;

            if (!vDbDataReader.HasRows) { return null; }

            vERCommonExportCMIDSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ERCommonExportCMIDSC
            {
                CEXCHSHORTCODE = ReaderHelper.GetString(dr, "CEXCHSHORTCODE"),
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                NEXCHANGEID = ReaderHelper.GetInt64(dr, "NEXCHANGEID"),
                NFILETYPE = ReaderHelper.GetInt64(dr, "NFILETYPE")
            }).ToList();
            return vERCommonExportCMIDSC;
        }

        /// <summary>
        /// Maps the recent export history. CIMPEXPDATE, CIMPEXPTIME and CFILETIME come back as
        /// strings, while DFILEDATE and DFILEDATEFROM are read as DateTime values.
        /// </summary>
        private static List<CommonFileRecentExportSC> FillCommonFileRecentExportSC(DbDataReader vDbDataReader)
        {
            List<CommonFileRecentExportSC> vCommonFileRecentExportSC = null;

            if (!vDbDataReader.HasRows) { return null; }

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
            return vCommonFileRecentExportSC;
        }


    }
}
