/*
 * Loads scanned account-opening records and their authorised signatories through one data-access
 * call, and returns both lists packed into a compressed service response. The data layer hands
 * back a reader whose two consecutive result sets are consumed inside a callback. Saving works
 * differently: each scanned image is uploaded first, a non-blank grid file name is turned into a
 * generated CSV file, and then the firm number, resulting name and window type go to the data
 * layer. Every operation creates a fresh data-access object bound to the user given to the
 * constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;

using Model;
using Model.Authentication;
using Model.Masters;
using Model.Masters.Client;
using DAL.Masters;
using Model.ExceptionHandling;
using DAL.DALBase;
namespace BLL.Masters
{
    public sealed class ScanBOCorporateHUFBLL
    {
        private UserSC CurrUserObj { get; set; }
        public ScanBOCorporateHUFBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
         

        public ServiceResponse GetScanDetails(int vFirmNumber, string vOption)
        {

            ServiceResponse mServiceResponse = null;
            ListContainer ltCon = new ListContainer();
            List<ScanBOSC> mTempBODetailsSC = null;
            List<BOAutorisedSignatorySC> mBOAutorisedSignatorySC = null;
            ScanBOCorporateHUFDAL vScanBODAL = new ScanBOCorporateHUFDAL(CurrUserObj);

            // The second result set is read only when the first yielded records. Example: an empty
            // first set makes FillBoDetails return null, NextResult is skipped, and the container
            // receives [null, null].
            vScanBODAL.GetScanDetails(vFirmNumber, vOption, delegate(DbDataReader vReader)
            {
                mTempBODetailsSC = FillBoDetails(vReader);
                if (mTempBODetailsSC != null)
                {
                    vReader.NextResult();

                    mBOAutorisedSignatorySC = FillAuthorizedSignatures(vReader);
                }
            });

            // The order of this array is what the caller relies on: records at index 0 and
            // signatories at index 1. Either entry may be null.
            ltCon.AddCollection(new object[] {
                                                             mTempBODetailsSC
                                                            ,mBOAutorisedSignatorySC
                                                        });

            mServiceResponse = BLLCompressor.Serialize(ref ltCon);

            return mServiceResponse;
        }

        private List<BOAutorisedSignatorySC> FillAuthorizedSignatures(DbDataReader vDbDataReader)
        {
            List<BOAutorisedSignatorySC> mBOAutorisedSignatorySC = null;
            // An empty result set gives null rather than an empty list.
            if (!vDbDataReader.HasRows)
                return null;

            mBOAutorisedSignatorySC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                       
                                       select new BOAutorisedSignatorySC()
                                       {
                                                 CASNAME = ReaderHelper.GetString(dr, "CASNAME")
                                                ,NASNUMBER = ReaderHelper.GetInt32(dr,"NASNUMBER")
                                                ,CCLIENTBOID = ReaderHelper.GetString(dr,"CCLIENTBOID")
                                       }).ToList();

             return mBOAutorisedSignatorySC;
        }

        public string SaveBOScanDetails(int vFirmNumber, string vGridFileName,Dictionary<string, byte[]> ScanImages, string vWindowType)
        {
            string vRetVal = null;


            ScanBOCorporateHUFDAL vScanBODAL = new ScanBOCorporateHUFDAL(CurrUserObj);


            if (ScanImages != null)
            {
                // All images are uploaded before the grid file and the database save run, so an
                // exception in the save leaves those uploads already done.
                foreach (KeyValuePair<string, byte[]> imageKeyValuePair in ScanImages)
                {
                    UploadFileBLL.UploadImage(imageKeyValuePair.Key, imageKeyValuePair.Value, false);
                }
            }

            // A null or whitespace name reaches the data layer unchanged. Otherwise it is replaced
            // by whatever GenerateCSVFile returns.
            if (!string.IsNullOrWhiteSpace(vGridFileName))
                vGridFileName = UploadFileBLL.GenerateCSVFile(vGridFileName);

            vRetVal = vScanBODAL.SaveBOScanDetails( vFirmNumber,vGridFileName,  vWindowType);
            return vRetVal;
        }

        private List<ScanBOSC> FillBoDetails(DbDataReader vDbDataReader)
        {
            List<ScanBOSC> mScanBOSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Column names are collected once, before rows are enumerated, and are passed only to
            // the opening-date read. The string fields are read without them.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mScanBOSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                       
                                       select new ScanBOSC()
                                       {
                                           CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                           CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                           CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),

                                           DACCOUNTOPENINGDATE = ReaderHelper.TryGetDateTime(dr, "DACCOUNTOPENINGDATE", mColumns)
                                
                                       }).ToList();

            return mScanBOSC;

        }

    }
}
