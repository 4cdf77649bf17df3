/*
 * Business-layer entry points that run DALBussinessHelper queries and read the results through
 * callbacks. Each callback fills locals captured by the calling method, which returns them once
 * the DAL call completes. GetSignatureList reads four result sets in a fixed order through the
 * private Fill/Get helpers and serializes them into a ServiceResponse. CheckSignature verifies a
 * detached signature with a certificate chosen by common name. The remaining Fill methods map
 * reader records or DataTable rows into category and result lists.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data;
using Model.Authentication;
using Model;
using DAL;
using BLL;
using System.Windows.Forms;
using Model.Transactions;
using Model.Masters;
using Model.Report;
using Model.InwardOutward;

namespace BLL
{
    public static class BussinessLogic
    {
        /// <summary>
        /// Used to Get the Server Time of the Database server
        /// </summary>
        /// <param name="vUserSC"></param>
        /// <returns></returns>
        public static DateTime GetServerDate(UserSC vUserSC)
        {
            // Keeps its default value (DateTime.MinValue) when the query returns no row.
            DateTime mResult = new DateTime();
            DALBussinessHelper.GetServerDate(vUserSC, delegate(DbDataReader vReader)
                 {
                     if (vReader.Read())
                     {
                         mResult = vReader.GetDateTime(0);
                     }
                 });
            return mResult;
        }
        /// <summary>
        /// Used to Get the Holiday List from the Database
        /// </summary>
        /// <param name="vUserSC"></param>
        /// <returns></returns>
        public static List<DateTime> GetHolidayMaster(UserSC vUserSC, int vFirmNumber, DateTime vHolidayDate)
        {
            List<DateTime> mResult = null;
            mResult = new List<DateTime>();
            // The DAL runs the query and passes the open reader to the delegate, which adds the
            // date from the first column of each row into mResult.
            DALBussinessHelper.GetHolidayMaster(vUserSC, vFirmNumber, vHolidayDate, delegate(DbDataReader vReader)
            {
                while (vReader.Read())
                {
                    mResult.Add(vReader.GetDateTime(0));
                }
            });
            return mResult;
        }

        /// <summary>
        /// Function to get the Signature List fon Debit Entry - For the Slip Printing
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vClientBOID"></param>
        /// <param name="vUserSC"></param>
        /// <param name="vSlipNo"></param>
        /// <param name="vCSIGNFLAG"></param>
        /// <returns></returns>
        public static ServiceResponse GetSignatureList(int vFirmNumber, string vClientBOID, UserSC vUserSC, string vSlipNo, string vCSIGNFLAG)
        {
            ServiceResponse response = null;
            ListContainer clist = null;
            byte[] mBOSignature = null;
            byte[] mSlipSignature = null;
            ClientDetailsSC mClientDetailsSC = null;
            List<POASignatureSC> mPOASignatureSC = null;
            clist = new ListContainer();
            // The reader carries four result sets in this order: holder details, holder signature,
            // power-of-attorney signatures and slip signature. Each NextResult call moves to the
            // next set, so this order must match what the query returns.
            DALBussinessHelper.GetSignatureList(vFirmNumber, vClientBOID, vSlipNo, vCSIGNFLAG, vUserSC, delegate(DbDataReader vReader)
            {
                mClientDetailsSC = FillBODetailsSC(vReader);
                vReader.NextResult();
                mBOSignature = GetBOSignature(vReader);
                vReader.NextResult();
                mPOASignatureSC = FillPOASignatureSC(vReader);
                vReader.NextResult();
                mSlipSignature = GetSlipSignature(vReader);
            });
            // A missing holder, holder signature or slip signature is stored as null, while an
            // empty power-of-attorney set is stored as an empty list.
            clist.AddCollection(mClientDetailsSC, mBOSignature, mPOASignatureSC, mSlipSignature);
            // The container is passed by reference to BLLCompressor.Serialize, and its result is
            // returned to the caller as is.
            response = BLLCompressor.Serialize<ListContainer>(ref clist);
            return response;
        }

        #region public  static bool CheckSignature(string vFileName,string vSigFileName)
        /// <summary>
        /// Check's the Digital Signature with the File given
        /// </summary>
        /// <param name="vFileName"></param>
        /// <param name="vSigFileName"></param>
        /// <param name="vDigiCertificate"></param>
        /// <returns></returns>
        public static bool CheckSignature(string vFileName, string vSigFileName, string vDigiCertificate)
        {
            Chilkat.Crypt2 crypt = new Chilkat.Crypt2();
            Chilkat.CertStore store = new Chilkat.CertStore();
            Chilkat.Cert cert = new Chilkat.Cert();
            // Verification is attempted only when the Chilkat component unlocks; on failure the
            // error is reported through DALException.SendException.
            bool success = crypt.UnlockComponent("CHILKAT_UNLOCK_CODE");
            if (success)
            {
                crypt.ReadFile(BLLPathHelper.DBUploadLocation + vSigFileName);
                // The certificate is chosen by the common name passed in. An empty IssuerCN after
                // loading is treated as not found.
                cert.LoadByCommonName(vDigiCertificate);
                if (String.IsNullOrWhiteSpace(cert.IssuerCN))
                {
                    DALException.SendException("Digital Certificate Error", "The Digital Certificate Specified in Company Parameter does not exist in the System");
                }
                // Both paths are plain concatenations of DBUploadLocation and the given names, so
                // those names must be relative to that folder.
                string FilePath = String.Join(string.Empty, new[] { BLLPathHelper.DBUploadLocation, vFileName });
                string SignatureFileLocation = String.Join(string.Empty, new[] { BLLPathHelper.DBUploadLocation, vSigFileName });
                // The same certificate is set for signing and for verifying.
                crypt.SetSigningCert(cert);
                crypt.SetVerifyCert(cert);
                UploadFileBLL.CreateUserToken(BLLPathHelper.DBUploadLocation);
                FileInfo Fileinfo = new FileInfo(FilePath);
                FileInfo SignatureInfo = new FileInfo(SignatureFileLocation);
                // VerifyDetachedSignature runs, and its result is returned, only when both the
                // data file and its signature file exist.
                if (Fileinfo.Exists && SignatureInfo.Exists)
                {
                    success = crypt.VerifyDetachedSignature(Fileinfo.FullName, SignatureInfo.FullName);
                    return success;
                }
                else
                {
                    DALException.SendException("Digital Certificate Error", "File Does not Exists");
                }
            }
            else
            {
                DALException.SendException("Signature component Problem", "Signature component unlock failed.Contact Northwind Systems");
            }
            return success;

        }

        #endregion public  static bool CheckSignature(string vFileName,string vSigFileName)

        #region private methods
        /// <summary>
        /// Fills the Client Holder Details from the current result set of the reader
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        ///
        private static ClientDetailsSC FillBODetailsSC(DbDataReader vDbDataReader)
        {
            // Returns null when the current result set is empty; otherwise ReaderHelper.Single
            // maps one row into the seven holder fields.
            ClientDetailsSC vDCSC = null;
            if (!vDbDataReader.HasRows)
                return vDCSC;
            vDCSC = ReaderHelper.Single<ClientDetailsSC>(vDbDataReader, dr => new ClientDetailsSC
             {
                 CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                 CSECONDHOLDER = ReaderHelper.GetString(dr, "CSECONDHOLDER"),
                 CTHIRDHOLDER = ReaderHelper.GetString(dr, "CTHIRDHOLDER"),
                 CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                 CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                 CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                 CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME")
             });
            return vDCSC;
        }

        public static List<POASignatureSC> FillPOASignatureSC(DbDataReader vDbDataReader)
        {
            List<POASignatureSC> lstPOASignatureSC = null;
            // The column names are read once so that each TryGet call can check whether its column
            // exists in this result set. PSCANNEDIMAGE is indexed directly, so every row must
            // include that column.
            string[] vColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            var vDbDataRecord = vDbDataReader.Cast<DbDataRecord>();
            // An empty result set gives an empty list, not null, because there is no HasRows check
            // here.
            lstPOASignatureSC = vDbDataRecord.Select(
              dr => new POASignatureSC()
              {
                  CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", vColumns),
                  NHOLDER = ReaderHelper.TryGetInt32(dr, "NHOLDER", vColumns),
                  CPOAID = ReaderHelper.TryGetString(dr, "CPOAID", vColumns),
                  CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", vColumns),
                  CACCOUNTNAME = ReaderHelper.TryGetString(dr, "CACCOUNTNAME", vColumns),
                  PSCANNEDIMAGE = BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], System.Drawing.Imaging.ImageFormat.Jpeg)
              }).ToList();
            return lstPOASignatureSC;
        }

        private static byte[] GetBOSignature(DbDataReader vDbDataReader)
        {
            byte[] vPhotoSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Reads a single row and converts its PSCANNEDIMAGE value to JPEG bytes through
            // BLLConverter; null when the set has no rows.
            vPhotoSC = ReaderHelper.Single<byte[]>(vDbDataReader, dr =>
            {
                return BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], System.Drawing.Imaging.ImageFormat.Jpeg);
            });
            return vPhotoSC;
        }

        private static byte[] GetSlipSignature(DbDataReader vDbDataReader)
        {
            byte[] vSlipSignature = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Same mapping as GetBOSignature, applied to the fourth result set of
            // GetSignatureList.
            vSlipSignature = ReaderHelper.Single<byte[]>(vDbDataReader, dr =>
            {
                return BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], System.Drawing.Imaging.ImageFormat.Jpeg);
            });
            return vSlipSignature;
        }

        /// <summary>
        /// Maps every row by the fixed column names CCATDESC and CCATCODE. An empty table gives an
        /// empty list.
        /// </summary>
        public static List<GeneralCategorySC> FillGeneralCategory(DataTable vDataTable)
        {
            List<GeneralCategorySC> vTransfereeSC = null;
            vTransfereeSC = vDataTable.Rows.Cast<DataRow>().Select(
            dr => new GeneralCategorySC
            {
                CCATDESC = BLLConverter.GetString(dr, "CCATDESC"),
                CCATCODE = BLLConverter.GetString(dr, "CCATCODE"),
            }).ToList();
            return vTransfereeSC;
        }

        public static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            List<GeneralCategorySC> vTransfereeSC = null;
            // Unlike the DataTable overload, this returns null rather than an empty list when
            // there are no rows, so callers must handle both.
            if (!vDbDataReader.HasRows)
                return null;
            vTransfereeSC = vDbDataReader.Cast<DbDataRecord>().Select(
            dr => new GeneralCategorySC
            {
                CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
                CCATCODE = ReaderHelper.GetString(dr, "CCATCODE"),
            }).ToList();
            return vTransfereeSC;
        }

        /// <summary>
        /// ColumnName[0] selects the code column and ColumnName[1] the description column, each
        /// given as a name (string) or an ordinal (int). For example ("CCODE", 1) reads the code
        /// from column "CCODE" and the description from column index 1. Any other argument type
        /// leaves that field unset, and fewer than two arguments throws when the first row is read.
        /// </summary>
        public static List<GeneralCategorySC> FillGeneralCategory(DataTable vDataTable, params object[] ColumnName)
        {
            List<GeneralCategorySC> vTransfereeSC = null;
            vTransfereeSC = new List<GeneralCategorySC>();
            GeneralCategorySC CatSC;
            foreach (DataRow dr in vDataTable.Rows)
            {
                CatSC = new GeneralCategorySC();
                if (typeof(string) == ColumnName[0].GetType())
                {
                    CatSC.CCATCODE = BLLConverter.GetString(dr, ColumnName[0].ToString());
                }
                else if (typeof(int) == ColumnName[0].GetType())
                {
                    CatSC.CCATCODE = BLLConverter.GetString(dr, Convert.ToInt32(ColumnName[0]));
                }
                if (typeof(string) == ColumnName[1].GetType())
                {
                    CatSC.CCATDESC = BLLConverter.GetString(dr, ColumnName[1].ToString());
                }
                else if (typeof(int) == ColumnName[1].GetType())
                {
                    CatSC.CCATDESC = BLLConverter.GetString(dr, Convert.ToInt32(ColumnName[1]));
                }
                vTransfereeSC.Add(CatSC);
            }
            return vTransfereeSC;
        }

        /// <summary>
        /// Maps each record to ISIN code, ISIN short name, quantity read as a double, and
        /// transaction number. Returns null when the result set has no rows.
        /// </summary>
        public static List<CommonResultSC> FillCommonResultSC(DbDataReader vDbDataReader)
        {
            List<CommonResultSC> lstReceiptRegisterSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            lstReceiptRegisterSC = vDbDataReader.Cast<DbDataRecord>().Select(
            dr => new CommonResultSC
            {
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CTRANSACTIONNO = ReaderHelper.GetString(dr, "CTRANSACTIONNO")
            }).ToList();
            return lstReceiptRegisterSC;
        }
        #endregion private methods

    }
}
