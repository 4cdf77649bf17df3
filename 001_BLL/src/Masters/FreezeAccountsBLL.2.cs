/*
 * Reads and saves account freeze and unfreeze records through a FreezeAccountsDAL, built on each
 * call with the user from the constructor. The read streams six result sets through a callback.
 * The first is the account list, mapped by FillFreezeAccountsSC; the next five are code and
 * description lists for drop-downs. All six are packed in that order into a serialized
 * ListContainer. Unfreeze saves first pass the file name through UploadFileBLL.GenerateCSVFile,
 * and remark text is turned into a remark type by SetFreezeRemarkType during mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using DAL.Masters;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public sealed class FreezeAccountsBLL
    {
        UserSC CurrUserObj { get; set; }
        public FreezeAccountsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetFreezeAccountsDetails(FreezeAccountsSC vFreezeAccountsSC)
        {
            ServiceResponse mRes = null;
            ListContainer ListCon = new ListContainer();
            List<FreezeAccountsSC> mFreezeAccounts = null;
            ComboBoxSource mFreezeReason = null;
            ComboBoxSource mFreezeFor = null;
            ComboBoxSource mActivationType = null;
            ComboBoxSource mSubOption = null;
            ComboBoxSource mInitiatedBy = null;

            FreezeAccountsDAL mFreezeAccountsDAL = new FreezeAccountsDAL(CurrUserObj);
            // The result sets must come in this order. Each BLLHelper.FillComboBoxSource call
            // pairs a description column with its code column, and the NextResult between calls
            // moves to the next set.
            mFreezeAccountsDAL.GetFreezeAccountsDetails(vFreezeAccountsSC, reader =>
            {
                mFreezeAccounts = FillFreezeAccountsSC(reader);
                reader.NextResult();
                mFreezeReason = BLLHelper.FillComboBoxSource(reader, "CFREEZEREASON", "CFREEZEREASONCODE", false); // Freeze Reason
                reader.NextResult();
                mFreezeFor = BLLHelper.FillComboBoxSource(reader, "CFREEZEDFOR", "CFREEZEDFORCODE", false); // Freeze For
                reader.NextResult();
                mActivationType = BLLHelper.FillComboBoxSource(reader, "CFREEZEACTIVATIONTYPE", "CFREEZEACTIVATIONTYPECODE", false); // Activation Type
                reader.NextResult();
                mSubOption = BLLHelper.FillComboBoxSource(reader, "CFREEZESUBOPTION", "CFREEZESUBOPTIONCODE", false); // Sub Option
                reader.NextResult();
                mInitiatedBy = BLLHelper.FillComboBoxSource(reader, "CFREEZEINITIATEDBY", "CFREEZEINITIATEDBYCODE", false); // Initiated By
            });

            // Slot order is accounts, then reason, freeze-for, activation type, sub-option and
            // initiated-by, which is the order callers unpack.
            ListCon.AddCollection(new object[] { mFreezeAccounts, mFreezeReason, mFreezeFor, mActivationType, mSubOption, mInitiatedBy });
            mRes = BLLCompressor.Serialize(ref ListCon);
            return mRes;
        }

        public string SaveFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts, string vIUACT)
        {
            string mResult = string.Empty;
            // vIUACT is passed on unchanged as the action code, and the DAL's message is returned
            // as is.
            mResult = new FreezeAccountsDAL(CurrUserObj).SaveFreezeAccountsDetails(vFreezeAccounts, vIUACT);
            return mResult;
        }

        public string SaveUnFreezeAccountsDetails(FreezeAccountsSC vFreezeAccounts)
        {
            string mResult = string.Empty;
            // CFILENAME on the caller's object is overwritten with the generated name, so the
            // caller sees the new value after this call.
            vFreezeAccounts.CFILENAME = UploadFileBLL.GenerateCSVFile(vFreezeAccounts.CFILENAME);
            mResult = new FreezeAccountsDAL(CurrUserObj).SaveUnFreezeAccountsDetails(vFreezeAccounts);
            return mResult;
        }

        static List<FreezeAccountsSC> FillFreezeAccountsSC(DbDataReader vDbDataReader)
        {
            string[] mColumns;
            List<FreezeAccountsSC> mFreezeAccounts = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Column names are taken once so the TryGet calls below can check for unfreeze columns
            // that a result set may lack; the plain Get calls expect their columns to be present.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // Date fallbacks: when the receipt date, the unfreeze receipt date or the unfreeze
            // date comes back as DateTime.MinValue, DFREEZEINITDATE is used instead. For example,
            // a row with no receipt date gets its freeze init date as DDATEOFRECEIPT.
            // CUNFREEZEREMARKSTYPE is derived from the same remark text stored in
            // CUNFREEZEREMARKS.
            mFreezeAccounts = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeAccountsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CFREEZEREASON = ReaderHelper.GetString(dr, "CFREEZEREASON"),
                CFREEZEDFOR = ReaderHelper.GetString(dr, "CFREEZEDFOR"),
                CFREEZEACTIVATIONTYPE = ReaderHelper.GetString(dr, "CFREEZEACTIVATIONTYPE"),
                CFREEZESUBOPTION = ReaderHelper.GetString(dr, "CFREEZESUBOPTION"),
                CFREEZEINITIATEDBY = ReaderHelper.GetString(dr, "CFREEZEINITIATEDBY"),
                CFREEZEINITIATEDBYCODE = ReaderHelper.GetString(dr, "CFREEZEINITIATEDBYCODE"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                CFREEZEREASONCODE = ReaderHelper.GetString(dr, "CFREEZEREASONCODE"),
                CFREEZEDFORCODE = ReaderHelper.GetString(dr, "CFREEZEDFORCODE"),
                CFREEZEACTTYPE = ReaderHelper.GetString(dr, "CFREEZEACTTYPE"),
                CFREEZESUBOPTIONCODE = ReaderHelper.GetString(dr, "CFREEZESUBOPTIONCODE"),
                CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DFREEZEINITDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEINITDATE"),
                DFREEZEACTDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEACTDATE"),
                //For unfreeze
                DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == DateTime.MinValue ? ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                NFREEZEID = ReaderHelper.TryGetInt32(dr, "NFREEZEID", mColumns),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                DUNFREEZERECEIPTDATE = ReaderHelper.TryGetDateTime(dr, "DDATEOFUNFREEZRECEIPT", mColumns) == DateTime.MinValue ? ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFUNFREEZRECEIPT"),
                CUNFREEZEREMARKS = ReaderHelper.TryGetString(dr, "CUNFREEZREMARKS", mColumns),
                CUNFREEZEREMARKSTYPE = SetFreezeRemarkType(ReaderHelper.TryGetString(dr, "CUNFREEZREMARKS", mColumns)),
                DUNFREEZEDATE = ReaderHelper.TryGetDateTime(dr, "DUNFREEZEDATE", mColumns) == DateTime.MinValue ? ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE") : ReaderHelper.GetDateTime(dr, "DUNFREEZEDATE"),
                CUNFREEZESTATUSFLAG = ReaderHelper.TryGetString(dr, "CUNFREEZESTATUSFLAG", mColumns),
            }).ToList();

            return mFreezeAccounts;
        }

        /// <summary>
        /// Maps unfreeze remark text to a type. Only the exact, case-sensitive text "Initiated by
        /// BO" gives "BO". Null, blank or any other text, such as "initiated by bo", gives
        /// "Others".
        /// </summary>
        static string SetFreezeRemarkType(string mUnfreezeremarks)
        {
            string mRemarkType;
            if (string.IsNullOrWhiteSpace(mUnfreezeremarks))
            {
                mRemarkType = "Others";
            }
            else
            {
                if (mUnfreezeremarks == "Initiated by BO")
                {
                    mRemarkType = "BO";
                }
                else
                {
                    mRemarkType = "Others";
                }
            }

            return mRemarkType;
        }
    }
}
