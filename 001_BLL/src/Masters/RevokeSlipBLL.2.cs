/*
 * Handles revocation of stopped client slips by passing an uploaded import file on to
 * RevokeSlipDAL and by reading back the slips that are stopped and can be revoked. The read path
 * hands a callback to the DAL, and FillSlipInfo turns each row into a ChqStopSC. That step splits
 * each stored cheque number into a four-character prefix and a numeric part. Rows flagged for slip
 * destruction then have their formatted range moved into separate properties. The list is wrapped
 * in a ListContainer and serialized for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.SlipInformation;

namespace BLL.Masters
{
    public sealed class RevokeSlipBLL
    {
        private UserSC CurrUserObj { get; set; }

        public RevokeSlipBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// When the file name is null or whitespace, the method skips the DAL and returns an empty
        /// string.
        /// </summary>
        public string SaveClientSlipToRevoke(int vFirmNumber, string vUact, string vImportFileName, WindowType vWindowType)
            {
            var vReturnCode = string.Empty;
                if (!string.IsNullOrWhiteSpace(vImportFileName))
                {
                    // The name is replaced by what GenerateCSVFile returns, and that result, not
                    // the original name, is what the DAL receives.
                    vImportFileName = UploadFileBLL.GenerateCSVFile(vImportFileName);
                var mSlipToRevokeDAL = new RevokeSlipDAL(CurrUserObj);
                vReturnCode = mSlipToRevokeDAL.SaveClientSlipToRevoke(vFirmNumber, vUact, vImportFileName, vWindowType);
            }
            return vReturnCode;
        }

        /// <summary>
        /// The window type goes both to the DAL query and to FillSlipInfo, and the list that comes
        /// out, null when there are no rows, is serialized as the single collection.
        /// </summary>
        public ServiceResponse GetStoppedSlipToRevoke(int vFirmNumber, WindowType vWindowType)
        {
            ServiceResponse mResp = null;
            RevokeSlipDAL mRevokeSlipDal = null;
            List<ChqStopSC> mChqStopSC = null;
            ListContainer mLC = null;
            mRevokeSlipDal = new RevokeSlipDAL(CurrUserObj);
            mLC = new ListContainer();

            mRevokeSlipDal.GetStoppedSlipToRevoke(vFirmNumber, vWindowType, VReader =>
            {
                mChqStopSC = FillSlipInfo(VReader, vWindowType);
            });
            mLC.AddCollection(mChqStopSC);
            mResp = BLLCompressor.Serialize(ref mLC);

            return mResp;
        }
        /// <summary>
        /// Column names are taken once so the TryGet helpers can check which columns this result
        /// set actually has.
        /// </summary>
        private static List<ChqStopSC> FillSlipInfo(DbDataReader vDbDataReader, WindowType vWindowType)
        {
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            var mChqStopSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new ChqStopSC
                                   {
                                       CCLIENTBOID = dr.TryGetString("CCLIENTBOID", mColumns),
                                       CCLIENTNAME = dr.TryGetString("CCLIENTNAME", mColumns),
                                       CMASTERPOAID = dr.TryGetString("CMASTERPOAID", mColumns),
                                       CACCOUNTNAME = dr.TryGetString("CACCOUNTNAME", mColumns),
                                       NCHEQUENO = dr.TryGetInt32("NCHEQUENO", mColumns),
                                       NSTARTCHEQUENO = Convert.ToInt64(dr.TryGetStringWithoutTrim("NSTARTCHEQUENO", mColumns)?.Substring(4)),
                                       NENDCHEQUENO = Convert.ToInt64(dr.TryGetStringWithoutTrim("NENDCHEQUENO", mColumns)?.Substring(4)),
                                       COPERATOR = dr.TryGetString("COPERATOR", mColumns),
                                       CSLIPDESTRUCTION = dr.TryGetString("CSLIPDESTRUCTION", mColumns),
                                       CREMARKS = dr.TryGetString("CREMARKS", mColumns),
                                       CSTARTCHEQUENO = dr.TryGetStringWithoutTrim("NSTARTCHEQUENO", mColumns)?.Substring(0, 4) + Convert.ToInt64(dr.TryGetStringWithoutTrim("NSTARTCHEQUENO", mColumns)?.Substring(4)),
                                       CENDCHEQUENO = dr.TryGetStringWithoutTrim("NENDCHEQUENO", mColumns)?.Substring(0, 4) + Convert.ToInt64(dr.TryGetStringWithoutTrim("NENDCHEQUENO", mColumns)?.Substring(4)),
                        DSTOPPEDDATE = dr.GetDateTime("DSTOPPEDDATE"),
                                   }).ToList();

                // For rows whose CSLIPDESTRUCTION is "Y", the formatted start and end values move
                // into CSTARTNO and CENDNO, and the cheque-number strings are set to null.
                mChqStopSC.Where(x => x.CSLIPDESTRUCTION == "Y").ToList().ForEach(x =>
                     {
                         x.CSTARTNO = x.CSTARTCHEQUENO;
                         x.CENDNO = x.CENDCHEQUENO;
                         x.CSTARTCHEQUENO = null;
                         x.CENDCHEQUENO = null;
                     });
                return mChqStopSC;
            }
    }
}
