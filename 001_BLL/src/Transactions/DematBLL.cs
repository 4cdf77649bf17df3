/*
 * Loads and saves dematerialisation requests. GetDemat reads a DataSet from DematDAL and,
 * depending on the search flag, maps either a search list or one request with its certificates and
 * a security-type pick list. All four results go to the container in a fixed order, with unfilled
 * ones null, and are packed by BLLCompressor. SaveDemat rewrites the import file name, lets the
 * DAL push result rows into the container through a callback, then appends the DAL's validation
 * string. The check methods pass straight through to a new DematDAL each call. DematSCComparer
 * treats two requests as equal when their DRF numbers match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using DAL.Transactions;
using Model.Transactions;
using System.Data;
using BLL.ADO;
using DAL.ADO;
using DAL;
using Model.Helper;
using Model.Authentication;

namespace BLL.Transactions
{
    public sealed class DematBLL
    {
        /// <summary>
        /// Set only in the constructor; every method passes it to a newly built DematDAL, and no
        /// DAL instance is kept on the object.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public DematBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #region WebServices Methods

        /// <summary>
        /// Gets the Demat
        /// </summary>
        /// <returns>Demat</returns>
        public ServiceResponse GetDemat(int vFirmNumber, string vDRFNumber, string vSearchList)
        {
            ServiceResponse mServiceResponse = null;
            DataSet mDataSet = null;
            ListContainer mListContainer = null;
            // All four results start null, so whichever ones the chosen mode does not fill reach
            // the container as null.
            List<DematSCList> mDematList = null; List<CertificateSC> mCerificateSC = null; DematSC mDematSC = null;
            ComboBoxSource mComboBoxSource;
            mComboBoxSource = null;

            DematDAL mDematDAL = new DematDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mDataSet = mDematDAL.GetDemat(vFirmNumber, vDRFNumber, vSearchList);

            // Only the exact value Y selects search mode, which reads table 0 alone. Any other
            // value, null included, expects three tables: the request header, its certificates and
            // the security types.
            if (vSearchList == "Y")
            {
                mDematList = BLLHelpList.FillDematList(mDataSet.Tables[0]);
            }
            else
            {
                mDematSC = FillDematSC(mDataSet.Tables[0]);
                mCerificateSC = FillCertificateSC(mDataSet.Tables[1]);
                // Built from the description and code columns of the third table; search mode
                // never reads this table.
                mComboBoxSource = mDataSet.Tables[2].FillComboBoxSource("CSECURITYTYPEDESCRIPTION", "NSECURITYTYPE");
            }

            // The argument order is the same in both modes. In search mode the first three are
            // null and only the list is set; in detail mode the list is null.
            mListContainer.AddCollection(mDematSC, mCerificateSC, mComboBoxSource, mDematList);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }


        /// <summary>
        /// Save Demat
        /// </summary>
        /// <param name="vUact"></param>
        /// <param name="vDematParamSC"></param>
        /// <returns></returns>
        public ServiceResponse SaveDemat(string vUact, DematParamSC vDematParamSC)
        {
            ServiceResponse mServiceResponse = null;

            string mValidation = string.Empty;

            ListContainer mListContainer = new ListContainer();

            // Rewritten before the DAL call because the DAL reads the import file name from this
            // same parameter.
            vDematParamSC.ImportFileName = UploadFileBLL.GenerateCSVFile(vDematParamSC.ImportFileName);
         
            mValidation = new DematDAL(CurrUserObj).SaveDemat(vUact, vDematParamSC,
            (vReader) =>
            {
                // Each reader the DAL passes in adds one mapped result to the container. These
                // entries therefore come before the validation string that is added once the DAL
                // call returns.
                mListContainer.Add(BLL.ADO.BussinessLogic.FillCommonResultSC(vReader));
            }
            );

            // Compress Result
            mListContainer.Add(mValidation);
            // Packed through the container's own Serialize rather than BLLCompressor; the
            // validation string is the last item.
            mServiceResponse = mListContainer.Serialize();

            return mServiceResponse;
        }
        #endregion

        

        #region Internal Methods

        /// <summary>
        /// To check CheckDematDetails for both New and Edit
        /// </summary>
        /// <param name="vFIRMNUMBER">Firm ID</param>
        /// <param name="vCCLIENTBOID">BO ID</param>
        /// <param name="CurrYear">Current Year</param>
        /// <param name="vUact">User Action</param>
        /// <param name="vParam">Output Parameters</param>
        /// <returns>return a validation string</returns>
        public string CheckDematDetails(int vFIRMNUMBER, string vCCLIENTBOID, string CurrYear, string vUact, out string[] vParam)
        {
            string mValidationResult = string.Empty;
            // vParam is assigned by the DAL call and reaches the caller unchanged, together with
            // the returned validation text.
            mValidationResult = new DematDAL(CurrUserObj).CheckDematDetails(vFIRMNUMBER, vCCLIENTBOID, CurrYear, vUact, out vParam);
            return mValidationResult;
        }

        public bool CheckDRFNo(string vDRFNo, int vFirmNumber)
        {
            bool mIsDRFNoExists = false;
            // A new DAL is built for every check and nothing is cached here, so repeated calls go
            // to the DAL each time.
            mIsDRFNoExists = new DematDAL(CurrUserObj).CheckDRFNo(vDRFNo, vFirmNumber);
            return mIsDRFNoExists;
        }

        public string CheckPanStatus(int vFIRMNUMBER, string vCCLIENTBOID, string vOpttion)
        {
            string mPanStatus = string.Empty;
            // vOpttion is passed through as given; the returned status text is the DAL's,
            // unchanged.
            mPanStatus = new DematDAL(CurrUserObj).CheckPanStatus(vFIRMNUMBER, vCCLIENTBOID, vOpttion);
            return mPanStatus;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns null for an empty table. Otherwise the row collection goes to a Single extension
        /// with a projection that builds one DematSC.
        /// </summary>
        public static DematSC FillDematSC(System.Data.DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                DematSC mDemat = null;

                // The receipt date falls back to the entry date when the receipt column reads as
                // default(DateTime); otherwise the receipt value is kept, so the receipt column is
                // read up to twice. For example, a row whose receipt cell gives default(DateTime)
                // ends up with DDATEOFRECEIPT equal to its DENTRYDATE. Lock-in expiry, dispatch
                // and courier dates are nullable. Entry and receipt dates use TryGet, which yields
                // a DateTime.
                mDemat = vDataTable.Rows.Single(dr => new DematSC
                {
                    NTRANSACTION = dr.GetInt32("NTRANSACTION"),
                    CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                    DENTRYDATE = dr.TryGetDateTime("DENTRYDATE"),
                    DDATEOFRECEIPT = dr.TryGetDateTime("DDATEOFRECEIPT") == default(DateTime) ? dr.TryGetDateTime("DENTRYDATE") : dr.TryGetDateTime("DDATEOFRECEIPT"),
                    CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                    CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                    CSHFIRSTNAME = dr.GetString("CSHFIRSTNAME"),
                    CSHMIDDLENAME = dr.GetString("CSHMIDDLENAME"),
                    CSHLASTNAME = dr.GetString("CSHLASTNAME"),
                    CTHFIRSTNAME = dr.GetString("CTHFIRSTNAME"),
                    CTHMIDDLENAME = dr.GetString("CTHMIDDLENAME"),
                    CTHLASTNAME = dr.GetString("CTHLASTNAME"),
                    NDRNNUMBER = dr.GetInt64("NDRNNUMBER"),
                    NTYPEOFSECURITIES = dr.GetInt32("NTYPEOFSECURITIES"),
                    CLOCKINSTATUS = dr.GetString("CLOCKINSTATUS"),
                    NLOCKINCODE = dr.GetInt32("NLOCKINCODE"),
                    CLOCKINREMARKS = dr.GetString("CLOCKINREMARKS"),
                    DLOCKINEXPIRYDATE = dr.GetNullableDateTime("DLOCKINEXPIRYDATE"),
                    CCOURIERCODE = dr.GetString("CCOURIERCODE"),
                    CCOURIERNAME = dr.GetString("CCOURIERNAME"),
                    CINTERNALDOCUMENTID = dr.GetString("CINTERNALDOCUMENTID"),
                    DDISPATCHDATE = dr.GetNullableDateTime("DDISPATCHDATE"),
                    NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                    DCOURIERDATE = dr.GetNullableDateTime("DCOURIERDATE"),
                    CCONSIGNEENUMBER = dr.GetString("CCONSIGNEENUMBER"),
                    CREMARKS = dr.GetString("CREMARKS"),
                    NENTRYMETHOD = dr.GetInt32("NENTRYMETHOD"),
                    CMAKER = dr.GetString("CMAKER"),
                    CCHECKER = dr.GetString("CCHECKER"),
                    CISINCODE = dr.GetString("CISINCODE"),
                    CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                    CSECURITYTYPEDESCRIPTION = dr.GetString("CSECURITYTYPEDESCRIPTION"),
                    NISINPAIDUPVAL = dr.GetDouble("NISINPAIDUPVAL"),
                    CGENREMARK = dr.GetString("CGENREMARK"),
                    cstatusflag = dr.GetString("cstatusflag"),
                    NTotalQuantity = dr.GetDouble("NTOTALQUANTITY"),
                    NTotalCertificate = dr.GetInt32("NTOTALCERTIFICATE"),
                    CFEESCODE = dr.GetString("CFEESCODE"),
                    CDOCUMENTDESC = dr.GetString("CDOCUMENTDESC"),
                    creject = dr.GetString("creject")
                });

                return mDemat;
            }
        }

        /// <summary>
        /// Unlike FillDematSC, it has no empty-table check, so a table without rows gives an empty
        /// list, not null.
        /// </summary>
        public static List<CertificateSC> FillCertificateSC(System.Data.DataTable vDataTable)
        {
            List<CertificateSC> mCertificateSC;

            // NTRANSACTION is read as Int32 and widened to Int64. NTOTAL comes from the NQUANTITY
            // column. Both ends of the distinctive number range are nullable, so a certificate can
            // lack them.
            mCertificateSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new CertificateSC
            {
                NTRANSACTION = (Int64)dr.GetInt32("NTRANSACTION"),
                CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                DENTRYDATE = dr.GetDateTime("DENTRYDATE"),
                NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                NTOTAL = dr.GetDouble("NQUANTITY"),
                CCERTIFICATENUMBER = dr.GetString("CCERTIFICATENUMBER"),
                CCERTIFICATENUMBERTO = dr.GetString("CCERTIFICATENUMBERTO"),
                NNOOFCERTIFICATES = dr.GetInt32("NNOOFCERTIFICATES"),
                CFOLIONUMBER = dr.GetString("CFOLIONUMBER"),
                NSTARTDISTINCTIVENO = dr.GetNullableInt64("NSTARTDISTINCTIVENO"),
                NENDDISTINCTIVENO = dr.GetNullableInt64("NENDDISTINCTIVENO"),
            }).ToList();


            return mCertificateSC;
        }
        #endregion Internal Methods        
    }

    /// <summary>
    /// Equality depends only on CDRFNUMBER, using ordinal, case-sensitive string comparison. Two
    /// requests whose numbers are both null count as equal, and the hash of 0 for null keeps
    /// GetHashCode consistent with Equals.
    /// </summary>
    class DematSCComparer : IEqualityComparer<Model.Transactions.DematSC>
    {
        public bool Equals(DematSC x, DematSC y)
        {
            return x.CDRFNUMBER == y.CDRFNUMBER;
        }

        public int GetHashCode(DematSC obj)
        {
            return obj.CDRFNUMBER == null ? 0 : obj.CDRFNUMBER.GetHashCode();
        }
    }
}
