/*
 * Imports a file of client slips to revoke and lists slips already stopped. The save path converts
 * the uploaded file name with UploadFileBLL.GenerateCSVFile and hands it, with the firm, action
 * flag and window type, to RevokeSlipDAL. The read path receives one result set in a callback,
 * maps it through FillSlipInfo and returns it as a serialized ListContainer. FillSlipInfo splits
 * each slip number into a four-character prefix and a numeric part, and moves the numbers into
 * separate fields for destroyed slips.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using BLL.Masters;
using DAL.DALBase;
using Model;
using Model.Masters;

namespace BLL.Masters
{
            #region Properties

    public sealed class RevokeSlipBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion


        #region Constructors
        public RevokeSlipBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns an empty string without creating the DAL when vImportFileName is null, empty or
        /// whitespace.
        /// </summary>
        public string SaveClientSlipToRevoke(int vFirmNumber, string vUact,
            string vImportFileName, Model.WindowType vWindowType)
        {
            string ReturnMessage = string.Empty;
            if (!string.IsNullOrWhiteSpace(vImportFileName))
            {
                vImportFileName = UploadFileBLL.GenerateCSVFile(vImportFileName);
                DAL.Masters.RevokeSlipDAL mdbHelper = new DAL.Masters.RevokeSlipDAL(CurrUserObj);
                ReturnMessage = mdbHelper.SaveClientSlipToRevoke(vFirmNumber, vUact, vImportFileName, vWindowType);
            }

            return ReturnMessage;
        }

        public ServiceResponse GetStoppedSlipToRevoke(int vFirmNumber, Model.WindowType vWindowType)
        {
            ServiceResponse vServiceResponse = null;
            DAL.Masters.RevokeSlipDAL mdbHelper = null;
            List<Model.Masters.SlipInformation.ChqStopSC> mChqStopSC = null;
            ListContainer mListContainer = null;
            mdbHelper = new DAL.Masters.RevokeSlipDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // Only the first result set is read; mChqStopSC stays null when it has no rows.
            mdbHelper.GetStoppedSlipToRevoke(vFirmNumber, vWindowType, delegate(DbDataReader VReader)
            {
                mChqStopSC = FillSlipInfo(VReader, vWindowType);
            });

            mListContainer.AddCollection(mChqStopSC);
            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }
        #endregion
        #region Helper

        /// <summary>
        /// Optional columns are read with TryGet helpers checked against mColumns, which is fetched
        /// once per result set. DSTOPPEDDATE is read with GetDateTime without that check.
        /// </summary>
        private static List<Model.Masters.SlipInformation.ChqStopSC> FillSlipInfo(DbDataReader vDbDataReader, Model.WindowType vWindowType)
        {
            List<Model.Masters.SlipInformation.ChqStopSC> vBSEChqBookInfoSCList = null;
            string[] mColumns;
            if (!vDbDataReader.HasRows)
                return null;

            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            vBSEChqBookInfoSCList = vDbDataReader.Cast<DbDataRecord>()
                        .Select(dr => new Model.Masters.SlipInformation.ChqStopSC
                        {
                            CCLIENTBOID=ReaderHelper.TryGetString(dr,"CCLIENTBOID",mColumns),
                            CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                            CMASTERPOAID=ReaderHelper.TryGetString(dr,"CMASTERPOAID",mColumns),
                            CACCOUNTNAME=ReaderHelper.TryGetString(dr,"CACCOUNTNAME",mColumns),
                            NCHEQUENO = ReaderHelper.TryGetInt32(dr, "NCHEQUENO", mColumns),
                            NSTARTCHEQUENO = Convert.ToInt64((ReaderHelper.TryGetStringWithoutTrim(dr, "NSTARTCHEQUENO", mColumns)) == null ? null : ReaderHelper.TryGetStringWithoutTrim(dr, "NSTARTCHEQUENO", mColumns).Substring(4)),
                            NENDCHEQUENO =Convert.ToInt64( (ReaderHelper.TryGetStringWithoutTrim(dr, "NENDCHEQUENO", mColumns))==null ? null : ReaderHelper.TryGetStringWithoutTrim(dr, "NENDCHEQUENO", mColumns).Substring(4)),
                            CSTARTCHEQUENO=string.Join("",((ReaderHelper.TryGetStringWithoutTrim(dr,"NSTARTCHEQUENO",mColumns))==null ? null:ReaderHelper.TryGetStringWithoutTrim(dr,"NSTARTCHEQUENO",mColumns).Substring(0,4)),Convert.ToInt64((ReaderHelper.TryGetStringWithoutTrim(dr,"NSTARTCHEQUENO",mColumns))==null ? null:ReaderHelper.TryGetStringWithoutTrim(dr,"NSTARTCHEQUENO",mColumns).Substring(4))),
                            CENDCHEQUENO=string.Join("",((ReaderHelper.TryGetStringWithoutTrim(dr,"NENDCHEQUENO",mColumns))==null ? null:ReaderHelper.TryGetStringWithoutTrim(dr,"NENDCHEQUENO",mColumns).Substring(0,4)),Convert.ToInt64((ReaderHelper.TryGetStringWithoutTrim(dr,"NENDCHEQUENO",mColumns))==null ? null:ReaderHelper.TryGetStringWithoutTrim(dr,"NENDCHEQUENO",mColumns).Substring(4))),
                            COPERATOR = ReaderHelper.TryGetString(dr, "COPERATOR", mColumns),
                            CSLIPDESTRUCTION = ReaderHelper.TryGetString(dr, "CSLIPDESTRUCTION", mColumns),
                            CREMARKS = ReaderHelper.TryGetString(dr, "CREMARKS", mColumns),
                            DSTOPPEDDATE = ReaderHelper.GetDateTime(dr, "DSTOPPEDDATE")
                        
                        }).ToList();

                        // For rows with CSLIPDESTRUCTION "Y", the formatted numbers move to
                        // CSTARTNO and CENDNO and the cheque-number text fields are set to null.
                        // The Int64 start and end numbers are left as they were.
                        vBSEChqBookInfoSCList.Where(x => x.CSLIPDESTRUCTION == "Y").ToList().ForEach(x => { x.CSTARTNO = x.CSTARTCHEQUENO; x.CENDNO = x.CENDCHEQUENO; x.CSTARTCHEQUENO = null; x.CENDCHEQUENO = null; });
                    return vBSEChqBookInfoSCList;
        }


        #endregion
    }
}
