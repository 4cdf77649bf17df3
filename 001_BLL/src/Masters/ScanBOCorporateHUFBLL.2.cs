/*
 * Reads scanned corporate or HUF beneficial-owner (BO) accounts with their authorised signatories,
 * and saves scan details along with uploaded images and a grid file. GetScanDetails reads BO rows
 * from the first result set and signatory rows from the second. Both lists then go into one
 * serialized response. SaveBOScanDetails uploads each image before it converts the grid file and
 * calls the DAL.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;

namespace BLL.Masters
{
    public sealed class ScanBOCorporateHUFBLL
    {
        private UserSC CurrUserObj { get; set; }

        public ScanBOCorporateHUFBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// vOption is passed straight to the DAL, which decides what the reader returns.
        /// </summary>
        public ServiceResponse GetScanDetails(int vFirmNumber, string vOption)
        {
            ServiceResponse mResp = null;
            ListContainer mLC = new ListContainer();

            List<ScanBOSC>  mTempBODetailsSC = null;
            List<BOAutorisedSignatorySC> mBOAutorisedSignatorySC = null;

            ScanBOCorporateHUFDAL mScanBOCorporateHUFDAL = new ScanBOCorporateHUFDAL(CurrUserObj);

            mScanBOCorporateHUFDAL.GetScanDetails(vFirmNumber, vOption, vReader =>
            {
                mTempBODetailsSC = FillBoDetails(vReader);
                // The signatory result set is read only when the first set had rows, so with no BO
                // rows the signatory list stays null as well.
                if (mTempBODetailsSC != null)
                {
                    vReader.NextResult();
                    mBOAutorisedSignatorySC = FillAuthorizedSignatures(vReader);
                }
            });
            // Both lists are added even when null, keeping BO details first and signatories second
            // in the response.
            mLC.AddCollection(mTempBODetailsSC);
            mLC.AddCollection(mBOAutorisedSignatorySC);

            mResp = BLLCompressor.Serialize(ref mLC);

            return mResp;
        }

        /// <summary>
        /// Builds signatories from the current result set by casting each enumerated record to
        /// DbDataRecord, returning null when there are no rows.
        /// </summary>
        private List<BOAutorisedSignatorySC> FillAuthorizedSignatures(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            var mBOAutorisedSignatorySC = (from DbDataRecord dr in vDbDataReader
                                           select new BOAutorisedSignatorySC
                                           {
                                               CASNAME = dr.GetString("CASNAME"),
                                               NASNUMBER = dr.GetInt32("NASNUMBER"),
                                               CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                           }).ToList();
            return mBOAutorisedSignatorySC;
        }

        /// <summary>
        /// The images are uploaded first, one call per dictionary entry, with the key as the name
        /// and the value as the bytes.
        /// </summary>
        public string SaveBOScanDetails(int vFirmNumber, string vGridFileName, Dictionary<string, byte[]> ScanImages, string vWindowType)
        {
            string vReturnCode = null;
            ScanBOCorporateHUFDAL mBacthSignatoryDAL = new ScanBOCorporateHUFDAL(CurrUserObj);
            if (ScanImages != null)
            {
                foreach (var item in ScanImages)
                {
                    UploadFileBLL.UploadImage(item.Key, item.Value, false);
                }
            }
            // A blank grid file name is not converted, but the DAL is still called with it
            // unchanged.
            if (!string.IsNullOrWhiteSpace(vGridFileName)) vGridFileName = UploadFileBLL.GenerateCSVFile(vGridFileName);

            vReturnCode = mBacthSignatoryDAL.SaveBOScanDetails(vFirmNumber, vGridFileName, vWindowType);
            return vReturnCode;
        }

        /// <summary>
        /// Only the account opening date uses a TryGet helper with the column list, so it can be
        /// left out of the result set; the other three columns are read directly.
        /// </summary>
        private List<ScanBOSC> FillBoDetails(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            var mScanBOSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new ScanBOSC
                                  {
                                      CDPINTERNALREFERENCENO = dr.GetString("CDPINTERNALREFERENCENO"),
                                      CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                                      CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                      DACCOUNTOPENINGDATE = dr.TryGetDateTime("DACCOUNTOPENINGDATE", mColumns),
                                  }).ToList();
            return mScanBOSC;
        }
    }
}
