/*
 * Business-layer readers that turn DAL query results into model objects. Most public methods hand
 * a callback to DALBussinessHelper, which runs the query and passes in the open reader. The
 * callback fills local variables captured by the closure, and the method returns them after the
 * call. GetSignatureList walks four result sets in a fixed order and serializes them through
 * BLLCompressor, while CheckSignature verifies a detached signature over files in the upload
 * location with Chilkat. The Fill helpers map readers or DataTables to lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using DAL;
using Ionic.Zip;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System.IO;
using System.Security.Policy;

namespace BLL
{
    public static class BussinessLogic
    {
        /// <summary>
        /// Takes column 0 of the first row; with no rows it returns default(DateTime).
        /// </summary>
        public static DateTime GetServerDate(UserSC vUserSC)
        {
            DateTime mResult = default(DateTime);
            DALBussinessHelper.GetServerDate(vUserSC, vReader =>
            {
                while (vReader.Read())
                {
                    mResult = vReader.GetDateTime(0);
                    break;
                }
            });
            return mResult;
        }

        /// <summary>
        /// The break stops the loop after the first row, so the list holds at most one date and is
        /// empty when the query returns none.
        /// </summary>
        public static List<DateTime> GetHolidayMaster(UserSC vUserSC, int vFirmNumber, DateTime vHolidayDate)
        {
            List<DateTime> mResult = null;
            mResult = new List<DateTime>();
            DALBussinessHelper.GetHolidayMaster(vUserSC, vFirmNumber, vHolidayDate, vReader =>
            {
                while (vReader.Read())
                {
                    mResult.Add(vReader.GetDateTime(0));
                    break;
                }
            });
            return mResult;
        }

        public static ServiceResponse GetSignatureList(int vFirmNumber, string vClientBOID, UserSC vUserSC, string vSlipNo, string vCSIGNFLAG)
        {
            ServiceResponse mResServiceResponse = null;
            ListContainer mLstContainer = null;
            byte[] mBOSignature = null;
            byte[] mSlipSignature = null;

            ClientDetailsSC mClientDetailsSC = null;
            List<POASignatureSC> mPOASignatureSC = null;

            mLstContainer = new ListContainer();

            // The result sets must arrive in this order: client details, BO signature, POA
            // signatures, slip signature. Each helper consumes its set before NextResult moves on,
            // so reordering these calls would map the wrong set.
            DALBussinessHelper.GetSignatureList(vFirmNumber, vClientBOID, vSlipNo, vCSIGNFLAG, vUserSC, vReader =>
            {
                mClientDetailsSC = FillBODetailsSC(vReader);
                vReader.NextResult();
                mBOSignature = GetBOSignature(vReader);
                vReader.NextResult();
                mPOASignatureSC = FillPOASignatureSC(vReader);
                vReader.NextResult();
                mSlipSignature = GetSlipSignature(vReader);
            });

            // Empty sets arrive as null for the details and both signatures, but as an empty list
            // for the POA signatures.
            mLstContainer.AddCollection(mClientDetailsSC, mBOSignature, mPOASignatureSC, mSlipSignature);
            mResServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mLstContainer);
            return mResServiceResponse;
        }

        /// <summary>
        /// Reads the signature file into mCrypt and loads the certificate named by
        /// vDigiCertificate. It then verifies the data file against the detached signature, with
        /// both files under BLLPathHelper.DBUploadLocation.
        /// </summary>
        public static bool CheckSignature(string vFileName, string vSigFileName, string vDigiCertificate)
        {
            Chilkat.Crypt2 mCrypt = new Chilkat.Crypt2();

            Chilkat.CertStore certStore = new Chilkat.CertStore();

            Chilkat.Cert cert = new Chilkat.Cert();

            bool mSuccess = mCrypt.UnlockComponent("CHILKAT_UNLOCK_CODE");

            if (mSuccess)
            {
                // File names are appended with no separator, so DBUploadLocation must end with
                // one.
                mCrypt.ReadFile(BLLPathHelper.DBUploadLocation + @"" + vSigFileName);

                cert.LoadByCommonName(vDigiCertificate);

                // An empty issuer name is taken to mean the certificate was not found.
                if (string.IsNullOrWhiteSpace(cert.IssuerCN))
                {
                    DALException.SendException("Digital Certificate Error", "The Digital Certificate Specified in Company Parameter does not exist in the System");
                }

                string vFilenamePath = BLLPathHelper.DBUploadLocation + @"" + vFileName;
                string vSigFilenamePath = BLLPathHelper.DBUploadLocation + @"" + vSigFileName;

                mCrypt.SetSigningCert(cert);
                mCrypt.SetVerifyCert(cert);

                // Called before the files are checked, as the local branches of BLLPathHelper do
                // before reading an upload folder.
                UploadFileBLL.CreateUserToken(BLLPathHelper.DBUploadLocation);
                FileInfo fileInfo_File = new FileInfo(vFilenamePath);
                FileInfo fileInfo_SigFile = new FileInfo(vSigFilenamePath);

                // If either file is missing, SendException reports the error by throwing, so no
                // result is returned.
                if (fileInfo_File.Exists && fileInfo_SigFile.Exists)
                {
                    mSuccess = mCrypt.VerifyDetachedSignature(fileInfo_File.FullName, fileInfo_SigFile.FullName);
                    return mSuccess;
                }
                else
                {
                    DALException.SendException("Digital Certificate Error", "File Does not Exists");
                }
            }
            else
            {
                DALException.SendException("Signature component Problem", "Signature component unlock failed.Contact Contoso Support");
            }
            return mSuccess;
        }

        private static ClientDetailsSC FillBODetailsSC(DbDataReader vDbDataReader)
        {
            ClientDetailsSC vClientDetailsSC = null;
            // Returns null for an empty set. Otherwise ReaderHelper.Single maps the row to the
            // client name, holder names, branch and family fields.
            if (!vDbDataReader.HasRows) return null;

            vClientDetailsSC = ReaderHelper.Single<ClientDetailsSC>(vDbDataReader, dr => new ClientDetailsSC()
            {
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CSECONDHOLDER = ReaderHelper.GetString(dr, "CSECONDHOLDER"),
                CTHIRDHOLDER = ReaderHelper.GetString(dr, "CTHIRDHOLDER"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "CFAMILYNAME"),
            });

            return vClientDetailsSC;
        }

        public static List<POASignatureSC> FillPOASignatureSC(DbDataReader vDbDataReader)
        {
            List<POASignatureSC> POASignatureSCList = null;
            // Column names are gathered once so each TryGet call can check them against the set's
            // actual columns. PSCANNEDIMAGE is read through the indexer, so it must exist or the
            // record throws IndexOutOfRangeException.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            try
            {
                // ToList forces the whole set to be read here, which has to happen before the
                // caller's NextResult. There is no HasRows check, so an empty set gives an empty
                // list rather than null.
                POASignatureSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new POASignatureSC()
                {
                    CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                    NHOLDER = ReaderHelper.TryGetInt32(dr, "NHOLDER", mColumns),
                    CPOAID = ReaderHelper.TryGetString(dr, "CPOAID", mColumns),
                    CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", mColumns),
                    CACCOUNTNAME = ReaderHelper.TryGetString(dr, "CACCOUNTNAME", mColumns),
                    PSCANNEDIMAGE = BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], System.Drawing.Imaging.ImageFormat.Jpeg),
                }).ToList();
            }
            finally
            {
            }
            return POASignatureSCList;
        }

        /// <summary>
        /// Returns null for an empty set; otherwise one PSCANNEDIMAGE value converted to JPEG
        /// bytes. GetSlipSignature works the same way on its own set.
        /// </summary>
        private static byte[] GetBOSignature(DbDataReader vDbDataReader)
        {
            byte[] BOSignature = null;

            if (!vDbDataReader.HasRows) return null;

            BOSignature = ReaderHelper.Single<byte[]>(vDbDataReader, dr =>
            {
                return BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], System.Drawing.Imaging.ImageFormat.Jpeg);
            });

            return BOSignature;
        }

        private static byte[] GetSlipSignature(DbDataReader vDbDataReader)
        {
            byte[] SlipSignature = null;

            if (!vDbDataReader.HasRows) return null;
            SlipSignature = ReaderHelper.Single<byte[]>(vDbDataReader, dr =>
            {
                return BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], System.Drawing.Imaging.ImageFormat.Jpeg);
            });

            return SlipSignature;
        }

        /// <summary>
        /// DataTable version: every row is mapped, so an empty table gives an empty list.
        /// </summary>
        public static List<GeneralCategorySC> FillGeneralCategory(DataTable vDataTable)
        {
            List<GeneralCategorySC> mResult = null;
            mResult = vDataTable.Rows.Cast<DataRow>().Select(dr => new GeneralCategorySC()
            {
                CCATDESC = BLLConverter.GetString(dr, "CCATDESC"),
                CCATCODE = BLLConverter.GetString(dr, "CCATCODE"),
            }).ToList();
            return mResult;
        }

        /// <summary>
        /// Reader version: returns null, not an empty list, when the set has no rows.
        /// </summary>
        public static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            List<GeneralCategorySC> mResult = null;

            if (!vDbDataReader.HasRows) return null;

            mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC()
            {
                CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
                CCATCODE = ReaderHelper.GetString(dr, "CCATCODE"),
            }).ToList();
            return mResult;
        }

        /// <summary>
        /// ColumnName[0] picks the code column and ColumnName[1] the description, each given as a
        /// string name or an int ordinal. For example (dt, 0, "NAME") reads the code from column 0
        /// and the description from NAME. Any other type leaves that field unset, and fewer than
        /// two arguments throws IndexOutOfRangeException on the first row.
        /// </summary>
        public static List<GeneralCategorySC> FillGeneralCategory(DataTable vDataTable, params object[] ColumnName)
        {
            List<GeneralCategorySC> mResult = null;
            GeneralCategorySC vGeneralCategorySC = null;
            mResult = new List<GeneralCategorySC>();
            foreach (DataRow vDataRow in vDataTable.Rows)
            {
                vGeneralCategorySC = new GeneralCategorySC();
                if (typeof(string) == ColumnName[0].GetType())
                {
                    vGeneralCategorySC.CCATCODE = BLLConverter.GetString(vDataRow, ColumnName[0].ToString());
                }
                else if (typeof(int) == ColumnName[0].GetType())
                {
                    vGeneralCategorySC.CCATCODE = BLLConverter.GetString(vDataRow, Convert.ToInt32(ColumnName[0]));
                }
                if (typeof(string) == ColumnName[1].GetType())
                {
                    vGeneralCategorySC.CCATDESC = BLLConverter.GetString(vDataRow, ColumnName[1].ToString());
                }
                else if (typeof(int) == ColumnName[1].GetType())
                {
                    vGeneralCategorySC.CCATDESC = BLLConverter.GetString(vDataRow, Convert.ToInt32(ColumnName[1]));
                }
                mResult.Add(vGeneralCategorySC);
            }
            return mResult;
        }

        /// <summary>
        /// Returns null for an empty set. CDRFNUMBER, CREVERIFY and CDORMANTVERIFY go through
        /// TryGetString with the column list, while the other fields are read by name directly.
        /// </summary>
        public static List<CommonResultSC> FillCommonResultSC(DbDataReader vDbDataReader)
        {
            List<CommonResultSC> mResult = null;

            if (!vDbDataReader.HasRows) return null;

            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CommonResultSC()
            {
                CDRFNUMBER = ReaderHelper.TryGetString(dr, "CDRFNUMBER", mColumns),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CTRANSACTIONNO = ReaderHelper.GetString(dr, "CTRANSACTIONNO"),
                CREVERIFY = ReaderHelper.TryGetString(dr, "CREVERIFY", mColumns),
                CDORMANTVERIFY = ReaderHelper.TryGetString(dr, "CDORMANTVERIFY", mColumns)
            }).ToList();
            return mResult;
        }
    }
}
