/*
 * Backs the depository account export screens. It reads export history together with either
 * account-holder rows or power-of-attorney rows, and it runs an export that gathers the produced
 * files into a new timestamped upload folder. Each read method hands a reader callback to
 * ExportBoDAL, maps each result set with a private Fill method, and packs the lists into a
 * ListContainer that BLLCompressor serializes. All data access runs under the user object given to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using DAL;
using BelmeRa.Model.Masters.Client;

namespace BLL
{
    public sealed class ExportBoBLL
    {
        /// <summary>
        /// Handed unchanged to every ExportBoDAL this class creates, so each call runs for the user
        /// supplied at construction.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportBoBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Reads three result sets in a fixed order. Export history comes first. For CDSLPOA it is
        /// followed by POA master rows and their caption/value rows; for any other export type, by
        /// account summary rows and their caption/value rows.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetExportBoRecords(Int32 vFirmNumber, BelmeRa.Model.ExportType vExportType)
        {
            BelmeRa.Model.ServiceResponse mBoBuildResp = null;
            BelmeRa.Model.ListContainer mBoBuildContainer = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Export.TempBODetailsValuesSC> BoDetails = null;
            List<BelmeRa.Model.Export.TempBODetailsSC> mTempBoDetailsSC = null;
            List<BelmeRa.Model.Export.TempExportDetailsSC> mTempExportDetailsSC = null;
            List<POADetailsValuesSC> mPOADetailsValuesSC = null;
            List<BelmeRa.Model.Masters.MasterPOASC> mMasterPOASC = null;
            ExportBoDAL mExportBoDAL = new ExportBoDAL(CurrUserObj);
            mExportBoDAL.GetExportBoRecords(vFirmNumber, vExportType,
                vReader =>
                {
                    // Each NextResult call moves to the next result set, so the Fill calls must
                    // stay in the order the data layer returns them; swapping two would map rows
                    // against the wrong columns.
                    if (vExportType == BelmeRa.Model.ExportType.CDSLPOA)
                    {
                        mTempExportDetailsSC = FillExportDetails(vReader);
                        vReader.NextResult();
                        mMasterPOASC = FillPOADetailsSC(vReader);
                        vReader.NextResult();
                        mPOADetailsValuesSC = FillPOADetailsValues(vReader);
                    }
                    else
                    {
                        mTempExportDetailsSC = FillExportDetails(vReader);
                        vReader.NextResult();
                        mTempBoDetailsSC = FillBoDetails(vReader);
                        vReader.NextResult();

                        BoDetails = FillBoDetailsValuesSC(vReader);
                    }
                });
            // The container always holds these five slots in this order, and the two lists the
            // chosen branch did not fill stay null, so clients can read by position whatever the
            // export type.
            mBoBuildContainer.AddCollection(new Object[] { mTempExportDetailsSC, mTempBoDetailsSC, BoDetails, mPOADetailsValuesSC, mMasterPOASC });
            mBoBuildResp = BLLCompressor.Serialize(ref mBoBuildContainer);
            return mBoBuildResp;
        }

        /// <summary>
        /// Reads only the caption/value rows for the one account ID given; the container holds that
        /// single list, which is null when the reader has no rows.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetExportBORecordsDetails(Int32 vFirmNumber, String vboid, BelmeRa.Model.ExportType vExportType)
        {
            BelmeRa.Model.ServiceResponse mBoBuildResp = null;
            BelmeRa.Model.ListContainer mBoBuildContainer = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Export.TempBODetailsValuesSC> BoDetails = null;

            ExportBoDAL mExportBoDAL = new ExportBoDAL(CurrUserObj);
            mExportBoDAL.GetExportBORecordsDetails(vFirmNumber,vboid, vExportType,
                vReader =>
                {
                  
                        BoDetails = FillBoDetailsValuesSC(vReader);
                    
                });
            mBoBuildContainer.Add(BoDetails);
            mBoBuildResp = BLLCompressor.Serialize(ref mBoBuildContainer);
            return mBoBuildResp;
        }

        /// <summary>
        /// Runs the export in the data layer. Only when the returned message is not an exception
        /// does it gather the named files into a new subfolder of the upload location; the message
        /// is returned either way.
        /// </summary>
        public String ExportBoRecords(BelmeRa.Model.Export.TempExportParamSC vTempExportParamSC, out BelmeRa.Model.Export.TempExportParamSC vOutTempExportParamSC)
        {
            string mRetMsg = null;
            ExportBoDAL mExportBoDAL = null;
            mExportBoDAL = new ExportBoDAL(CurrUserObj);
            mRetMsg = mExportBoDAL.ExportBoRecords(vTempExportParamSC, out vOutTempExportParamSC);
            if (!DALException.HasException(mRetMsg))
            {
                UploadFileBLL.CreateUserToken();

                // ExportFile arrives as a comma-separated list; splitting and dropping empty
                // entries turns "a.txt,b.txt," into two names, so a trailing comma never yields a
                // blank file name.
                vOutTempExportParamSC.files = vOutTempExportParamSC.ExportFile.Split(',');
                vOutTempExportParamSC.files = vOutTempExportParamSC.files.Where(x => !String.IsNullOrEmpty(x)).ToArray();
                // Gives BOUPLOAD plus 14 digits: day, month, two-digit year, 12-hour hour,
                // minutes, seconds and hundredths of a second.
                string folderName = String.Format("BOUPLOAD{0:ddMMyyhhmmssff}", DateTime.Now);
                UploadFileBLL.CreateDirectory(Path.Combine(BLLPathHelper.DBUploadLocation, folderName));
                // ISFTPUPLOAD chooses between passing each file and the folder name to the FTP
                // helper and copying the file locally into the new folder.
                if (BLLPathHelper.ISFTPUPLOAD)
                {
                    foreach (var mFile in vOutTempExportParamSC.files)
                    {
                     
                        UploadFileBLL.ftpFilesUploadForBoExport(folderName, mFile);
                    }
                }
                else
                {
                    foreach (var mFile in vOutTempExportParamSC.files)
                    {
                        // Passing true overwrites a same-named file already in the folder instead
                        // of failing.
                        System.IO.File.Copy(Path.Combine(BLLPathHelper.DBUploadLocation, mFile), Path.Combine(BLLPathHelper.DBUploadLocation, folderName, mFile), true);
                    }
                }
                // From here ExportFile holds the folder name instead of the file list, while files
                // still holds the individual names.
                vOutTempExportParamSC.ExportFile = folderName;
            }
            return mRetMsg;
        }

        

        /// <summary>
        /// Returns null, not an empty list, when the result set has no rows, and the caller stores
        /// that null in the container as is.
        /// </summary>
        private static List<BelmeRa.Model.Export.TempBODetailsSC> FillBoDetails(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Export.TempBODetailsSC> mStatusList = null;
            String[] mColumns = null;
            if (!vDbDataReader.HasRows) return null;

            // Column names are read once and passed to the TryGet helpers used for CCLIENTBOID and
            // the two dates; the other columns use the plain getters.
            mColumns = vDbDataReader.GetColumnNames();

            mStatusList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Export.TempBODetailsSC
            {

                CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),
                CCLIENTBOID = dr.TryGetString("CCLIENTBOID", mColumns),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                DACCOUNTOPENINGDATE = dr.TryGetDateTime("DACCOUNTOPENINGDATE", mColumns),
                DUPDATEDON = dr.TryGetDateTime("DUPDATEDON", mColumns)

            }).ToList();
            return mStatusList;
        }

        private static List<BelmeRa.Model.Export.TempExportDetailsSC> FillExportDetails(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Export.TempExportDetailsSC> mStatusList = null;
            if (!vDbDataReader.HasRows) return null;
            // Status codes S and F become SUCCESS and FAILED; any other code, such as P, passes
            // through unchanged.
            mStatusList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Export.TempExportDetailsSC
            {
                CIMPEXPDATE = dr.GetDateTime("CIMPEXPDATE"),
                CIMPEXPTIME = dr.GetString("CIMPEXPTIME"),
                DFILEDATE = dr.GetDateTime("DFILEDATE"),
                CFILEDESCRIPTION = dr.GetString("CFILEDESCRIPTION"),
                CFILENAME = dr.GetString("CFILENAME"),
                CUSERNAME = dr.GetString("CUSERNAME"),
                NNOOFRECORDS = dr.GetInt32("NNOOFRECORDS"),
                CIMPEXPSTATUS = dr.GetString("CIMPEXPSTATUS") == "S" ? "SUCCESS" : dr.GetString("CIMPEXPSTATUS") == "F" ? "FAILED" : dr.GetString("CIMPEXPSTATUS")
            }).ToList();
            return mStatusList;
        }

        /// <summary>
        /// Maps caption/value rows, one row per displayed field; both public read methods use it,
        /// and the account ID is read through TryGetString with the column list.
        /// </summary>
        private List<BelmeRa.Model.Export.TempBODetailsValuesSC> FillBoDetailsValuesSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Export.TempBODetailsValuesSC> mBodetailsList = null;
            String[] mColumns = null;

            if (!vDbDataReader.HasRows) return null;

            mColumns = vDbDataReader.GetColumnNames();

            mBodetailsList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Export.TempBODetailsValuesSC
            {
                CCAPTION = dr.GetString("CCAPTION"),
                CCOLUMNVALUE = dr.GetString("CCOLUMNVALUE"),
                CCLIENTBOID = dr.TryGetString("CCLIENTBOID", mColumns)
            }).ToList();
            return mBodetailsList;
        }

        /// <summary>
        /// Maps POA caption/value rows, each keyed by CMASTERPOAID, for the CDSLPOA branch; returns
        /// null when there are no rows.
        /// </summary>
        private List<POADetailsValuesSC> FillPOADetailsValues(DbDataReader vDbDataReader)
        {
            List<POADetailsValuesSC> mMasterPOADetailsValuesSC = null;

            if (!vDbDataReader.HasRows) return null;

            mMasterPOADetailsValuesSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Masters.Client.POADetailsValuesSC
            {

                CCAPTION = dr.GetString("CCAPTION"),
                CCOLUMNVALUE = dr.GetString("CCOLUMNVALUE"),
                CMASTERPOAID = dr.GetString("CMASTERPOAID")
            }).ToList();
            return mMasterPOADetailsValuesSC;
        }

        private List<BelmeRa.Model.Masters.MasterPOASC> FillPOADetailsSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.MasterPOASC> mBodetailsList = null;

            if (!vDbDataReader.HasRows) return null;

            mBodetailsList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Masters.MasterPOASC
            {
                CPOAINTERNALREFID = dr.GetString("CPOAINTERNALREFID"),
                CACCOUNTNAME = dr.GetString("CACCOUNTNAME")
            }).ToList();
            return mBodetailsList;
        }
    }

}
