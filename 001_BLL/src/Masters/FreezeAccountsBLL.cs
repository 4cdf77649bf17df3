/*
 * Loads freeze records for the client screen and saves freeze and unfreeze actions through
 * DAL.Masters.FreezeAccountsDAL. Loading reads six result sets from one reader callback: the
 * account rows, then five lookup lists for reason, scope, activation type, sub-option and
 * initiator. BLLHelper turns each lookup list into a ComboBoxSource from a text column and a code
 * column. All six results go into one ListContainer, which BLLCompressor serializes into a
 * ServiceResponse. Before an unfreeze is saved, the uploaded file name is replaced with what
 * UploadFileBLL.GenerateCSVFile returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;

using Model;
using Model.Masters;
using DAL.Masters;
using Model.Masters.Client;

namespace BLL.Masters
{
    /// <summary>
    /// Keeps only the current user, which goes to the DAL instance created on each call.
    /// </summary>
    public sealed class FreezeAccountsBLL
    {
        
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        public FreezeAccountsBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetFreezeAccountsDetails(FreezeAccountsSC vFreezeAccountsSC)
        {
            ServiceResponse response = null;
            ListContainer mContainer = new ListContainer();
            List<FreezeAccountsSC> mFreezeAccounts = null;
            ComboBoxSource mFreezeReason = null;
            ComboBoxSource mFreezeFor = null;
            ComboBoxSource mActivationType = null;
            ComboBoxSource mSubOption = null;
            ComboBoxSource mInitiatedBy = null;

            // The NextResult calls must follow the order in which the DAL query returns its sets.
            // Each lookup is read by its own column names, so a reordered query would give
            // FillComboBoxSource columns it cannot find.
            new FreezeAccountsDAL(CurrUserObj).GetFreezeAccountsDetails(vFreezeAccountsSC, reader =>
            {
                mFreezeAccounts = FillFreezeAccountsSC(reader);
                reader.NextResult();
                mFreezeReason = BLLHelper.FillComboBoxSource(reader, "CFREEZEREASON", "NFREEZEREASONCODE");
                reader.NextResult(); 
                mFreezeFor = BLLHelper.FillComboBoxSource(reader, "CFREEZEDFOR", "NFREEZEDFORCODE");
                reader.NextResult();
                mActivationType = BLLHelper.FillComboBoxSource(reader, "CFREEZEACTIVATIONTYPE", "NFREEZEACTIVATIONTYPECODE");
                reader.NextResult();
                mSubOption = BLLHelper.FillComboBoxSource(reader, "CFREEZESUBOPTION", "NFREEZESUBOPTIONCODE");
                reader.NextResult();
                mInitiatedBy = BLLHelper.FillComboBoxSource(reader, "CFREEZEINITIATEDBY", "NFREEZEINITIATEDBYCODE");
            });

            mContainer.AddCollection(mFreezeAccounts, mFreezeReason, mFreezeFor, mActivationType, mSubOption, mInitiatedBy);
            response = BLLCompressor.Serialize(ref mContainer);

            return response;
        }

        /// <summary>
        /// vIUACT is passed through unchanged, and the DAL's message is returned as it is.
        /// </summary>
        public string SaveFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts, string vIUACT)
        {
            string mRetMsg = string.Empty;
            mRetMsg = new FreezeAccountsDAL(CurrUserObj).SaveFreezeAccountsDetails(vFreezeAccounts, vIUACT);

            return mRetMsg;
        }

        public string SaveUnFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts)
        {
            string mRetMsg = string.Empty;
            // The generated name is written back onto vFreezeAccounts, so the caller's object
            // holds it after this call, whether or not the save then succeeds.
            vFreezeAccounts.CFILENAME = UploadFileBLL.GenerateCSVFile(vFreezeAccounts.CFILENAME); ;
            mRetMsg = new FreezeAccountsDAL(CurrUserObj).SaveUnFreezeAccountsDetails(vFreezeAccounts);

            return mRetMsg;
        }

        #region Helper Methods
        /// <summary>
        /// Optional columns (NFREEZEID, the unfreeze receipt date and remarks, DUNFREEZEDATE) are
        /// read through TryGet calls against the column list taken once in mColumns, so the same
        /// mapper serves result sets with or without them. For DDATEOFRECEIPT, DUNFREEZERECEIPTDATE
        /// and DUNFREEZEDATE, a value equal to default(DateTime) is replaced by DFREEZEINITDATE, so
        /// a blank receipt or unfreeze date shows the initiation date instead. CUNFREEZEREMARKSTYPE
        /// is derived from the remarks text by SetFreezeRemarkType.
        /// </summary>
        private static List<FreezeAccountsSC> FillFreezeAccountsSC(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<FreezeAccountsSC> list = null;

            if (!vDbDataReader.HasRows)
                return null;

            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            list = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeAccountsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CFREEZEREASON = ReaderHelper.GetString(dr, "CFREEZEREASON"),
                CFREEZEDFOR = ReaderHelper.GetString(dr, "CFREEZEDFOR"),
                CFREEZEACTIVATIONTYPE = ReaderHelper.GetString(dr, "CFREEZEACTIVATIONTYPE"),
                CFREEZESUBOPTION = ReaderHelper.GetString(dr, "CFREEZESUBOPTION"),
                CFREEZEINITIATEDBY = ReaderHelper.GetString(dr, "CFREEZEINITIATEDBY"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                NFREEZEREASONCODE = ReaderHelper.GetInt32(dr, "NFREEZEREASONCODE"),
                NFREEZEDFORCODE = ReaderHelper.GetInt32(dr, "NFREEZEDFORCODE"),
                NFREEZEACTTYPE = ReaderHelper.GetInt32(dr, "NFREEZEACTTYPE"),
                NFREEZESUBOPTION = ReaderHelper.GetInt32(dr, "NFREEZESUBOPTION"),
                NFREEZEINITIATEDBY = ReaderHelper.GetInt32(dr, "NFREEZEINITIATEDBY"),
                CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DFREEZEINITDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEINITDATE"),
                DFREEZEACTDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEACTDATE"),
                DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == default(DateTime) ? ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                NFREEZEID = ReaderHelper.TryGetInt32(dr, "NFREEZEID", mColumns),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                DUNFREEZERECEIPTDATE = ReaderHelper.TryGetDateTime(dr, "DDATEOFUNFREEZRECEIPT", mColumns) == default(DateTime) ? ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFUNFREEZRECEIPT"),
                CUNFREEZEREMARKS = ReaderHelper.TryGetString(dr, "CUNFREEZREMARKS", mColumns),
                CUNFREEZEREMARKSTYPE = SetFreezeRemarkType(ReaderHelper.TryGetString(dr, "CUNFREEZREMARKS", mColumns)),
                DUNFREEZEDATE = ReaderHelper.TryGetDateTime(dr, "DUNFREEZEDATE", mColumns) == default(DateTime) ? ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE") : ReaderHelper.GetDateTime(dr, "DUNFREEZEDATE"),
            }).ToList();

            return list;
        }

        /// <summary>
        /// Only the exact text "Initiated by BO", with the same case and spacing, maps to BO; null,
        /// blank and every other remark map to Others.
        /// </summary>
        private static string SetFreezeRemarkType(string mUnfreezeremarks)
        {
            string mUnfreezeremarksType;
            if (string.IsNullOrWhiteSpace(mUnfreezeremarks))
            {
                mUnfreezeremarksType = "Others";
            }
            else
            {
                if (mUnfreezeremarks == "Initiated by BO")
                {
                    mUnfreezeremarksType = "BO";
                }
                else
                {
                    mUnfreezeremarksType = "Others";
                }
            }
            return mUnfreezeremarksType;
        }
        #endregion
    }
}
