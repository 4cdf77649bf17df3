/*
 * Builds the business-layer responses for external margin pledges by passing each request to
 * ExternalMarginPledgeDAL under the current user and shaping what comes back. The read methods
 * give the DAL a BorrowReader callback that walks a reader with several result sets in a fixed
 * order. Each result set is turned into model objects by a static Fill method. The objects are
 * then packed into a ListContainer, which BLLCompressor serializes into a ServiceResponse. The
 * save, PRF check and pledgee-name methods pass straight through to the DAL; the save first
 * replaces the file name through UploadFileBLL. Every Fill method returns null, not an empty
 * result, when its result set has no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using BelmeRa.Model.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model.Masters.Client;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state besides the calling user. The public static Fill methods can be called
    /// without an instance, given a reader positioned on the matching result set.
    /// </summary>
    public class ExternalMarginPledgeBLL
    {
        /// <summary>
        /// User context handed to every ExternalMarginPledgeDAL created in this class; it is
        /// assigned only in the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ExternalMarginPledgeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Runs one DAL query and returns its seven result sets serialized. The callback reads them
        /// in this order: pledge types, sub-types, pledge list, pledge details (a single record),
        /// ISIN grid, holdings and UCC rows. The query must emit them in exactly that order,
        /// because each Fill method maps the current result set by column name.
        /// </summary>
        public ServiceResponse GetExternalMarginPledgeDetails(ExternalMarginPledgeParam vMarginPledgeParam)
        {
            ServiceResponse SR = null;
            ListContainer LC = new ListContainer();
            List<ExternalMarginPledgeSC> mMarginPledgeSC = null;
            ExternalMarginPledgeDetailsSC mMarginPledgeDetailsSC = null;
            List<ExternalMarginPledgeISINSC> mMarginPledgeISINSC = null;
            List<ExternalMarginPledgeHoldingSC> mMarginPledgeHoldingSC = null;
            List<ExternalMarginPledgeTypeSC> mMarginPledgeTypeSC = null;
            List<ExternalMarginPledgeSubTypeSC> mMarginPledgeSubTypeSC = null;
            List<UCCClientInfoSC> mUCCGridDetails = null;
            // The locals are assigned inside the callback and read after this call returns, so the
            // DAL must invoke the callback before returning; otherwise only nulls reach the
            // container.
            new ExternalMarginPledgeDAL(CurrUserObj).GetExternalMarginPledgeDetails(vMarginPledgeParam, new BorrowReader((vReader) =>
            {
                mMarginPledgeTypeSC = FillExternalMarginPledgeTypeSC(vReader);
                // NextResult moves to the next result set and its return value is not checked, so
                // the sequence of Fill calls here is the whole contract with the query.
                vReader.NextResult();
                mMarginPledgeSubTypeSC = FillExternalMarginPledgeSubTypeSC(vReader);
                vReader.NextResult();
                mMarginPledgeSC = FillExternalMarginPledgeSC(vReader);
                vReader.NextResult();
                mMarginPledgeDetailsSC = FillExternalMarginPledgeDetailsSC(vReader);
                vReader.NextResult();
                mMarginPledgeISINSC = FillExternalMarginPledgeISINSC(vReader);
                vReader.NextResult();
                mMarginPledgeHoldingSC = FillExternalMarginPledgeHoldingSC(vReader);
                vReader.NextResult();
                mUCCGridDetails = FillMPGetBOName(vReader);
            }));
            // The collections are added in a different order from the one they were read in:
            // pledge list first, with types and sub-types near the end. Reordering these arguments
            // changes what a consumer finds at each position, and any entry may be null.
            LC.AddCollection(mMarginPledgeSC, mMarginPledgeDetailsSC, mMarginPledgeISINSC, mMarginPledgeHoldingSC, mMarginPledgeTypeSC, mMarginPledgeSubTypeSC, mUCCGridDetails);
            // Serialize takes the container by ref and produces the ServiceResponse returned to
            // the caller.
            SR = BLLCompressor.Serialize(ref LC);
            return SR;
        }

        /// <summary>
        /// Looks up a client by firm number and BO id. The DAL call returns a BO id string directly
        /// and also passes a reader with two result sets: UCC rows, then holdings.
        /// </summary>
        public ServiceResponse ExternalMPGetBOName(int vNFirmnumber, string vClientBoid)
        {
            ServiceResponse SR = null;
            string mBOID = string.Empty;
            ListContainer LC = new ListContainer();
            List<UCCClientInfoSC> mMarginPledgeSC = null;
            List<ExternalMarginPledgeHoldingSC> mMarginPledgeHoldingSC = null;
            string mPledgeeName = string.Empty;
            mBOID = new ExternalMarginPledgeDAL(CurrUserObj).ExternalMPGetBOName(vNFirmnumber, vClientBoid, new BorrowReader((vReader) =>
            {
                mMarginPledgeSC = FillMPGetBOName(vReader);
                vReader.NextResult();
                mMarginPledgeHoldingSC = FillExternalMarginPledgeHoldingSC(vReader);
            }));
            // Positions are the UCC list, the BO id string returned by the DAL, then the holdings;
            // either list is null when its result set was empty.
            LC.AddCollection(mMarginPledgeSC,mBOID,mMarginPledgeHoldingSC);
            SR = BLLCompressor.Serialize(ref LC);
            return SR;
        }
        /// <summary>
        /// To Generate CSV file of External margin pledge ISIN details
        /// </summary>

        public string SaveExternalMarginPledgeDetails(ExternalMarginPledgeParam vMarginPledgeParam)
        {
            string QueryStatus = string.Empty;
            // IFileName is replaced with the value GenerateCSVFile returns before the DAL sees the
            // parameter, so the save works with that name rather than the one supplied.
            vMarginPledgeParam.IFileName = UploadFileBLL.GenerateCSVFile(vMarginPledgeParam.IFileName);
            // The DAL's status string is returned as is; this method does not interpret it.
            QueryStatus = new ExternalMarginPledgeDAL(CurrUserObj).SaveExternalMarginPledgeDetails(vMarginPledgeParam);
            return QueryStatus;
        }
        public bool CheckPRFNoForExternalMargin(int vPRFNo, int vFirmNumber)
        {
            // Returns the DAL's answer for this PRF number within the firm unchanged.
            bool IsAvailable = new ExternalMarginPledgeDAL(CurrUserObj).CheckPRFNoForExternalMargin(vPRFNo, vFirmNumber);
            return IsAvailable;
        }
        public string ExternalMPGetPledgeeName(int vNFirmnumber, string vClientBoid)
        {
            // Fetches only the pledgee name for the firm and BO id; unlike ExternalMPGetBOName it
            // returns a plain string, not a serialized response.
            string mPledgeeName = new ExternalMarginPledgeDAL(CurrUserObj).ExternalMPGetPledgeeName(vNFirmnumber, vClientBoid);
            return mPledgeeName;
        }

        #region FillMethods
        #region  Pledgee ExternalMarginPledgeSC
        /// <summary>
        /// Maps the pledge list, one object per row. NSERIALNO, NENTRYMETHOD, NPLEDGESEQUENCENO,
        /// CINTERNALSLIPNO and the pledge date go through Try helpers that are given the reader's
        /// column names; the rest are read by name directly. DDATEOFPLEDGE is filled from the
        /// DPLEDGEEXECDATE column.
        /// </summary>
        public static List<ExternalMarginPledgeSC> FillExternalMarginPledgeSC(DbDataReader vDbDataReader)
        {
            List<ExternalMarginPledgeSC> mMarginPledge = null;
            if (!vDbDataReader.HasRows) return null;
            // Column names are collected once, before the rows are enumerated, and shared by every
            // row's Try lookups.
            var Columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Select is lazy, so rows are read from the reader only when ToList runs through
            // PLINQ; the reader must stay on this result set until the list is built.
            mMarginPledge = vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new ExternalMarginPledgeSC
                {
                    NSERIALNO = ReaderHelper.TryGetInt64(dr, "NSERIALNO", Columns),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    NENTRYMETHOD = ReaderHelper.TryGetInt32(dr, "NENTRYMETHOD", Columns),
                    NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, "NPLEDGESEQUENCENO", Columns),
                    CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, "CINTERNALSLIPNO", Columns),
                    DDATEOFPLEDGE = ReaderHelper.TryGetNullableDateTime(dr, "DPLEDGEEXECDATE", Columns),
                    NSUBTRAN = ReaderHelper.GetInt32(dr, "NSUBTRAN"),
                }).AsParallel().ToList();

            return mMarginPledge;
        }
        #endregion Pledgee ExternalMarginPledgeSC

        #region ExternalPledgorDetails
        /// <summary>
        /// Maps the details result set to one object through ReaderHelper.Single. Several
        /// properties come from differently named columns: DTRANSACTIONDATE from DPLEDGESETUPDATE,
        /// DDATEOFPLEDGE from DPLEDGEEXECDATE, CPLEDGENAME from CPLEDGEENAME, CPLACCEPTREJECT from
        /// PLACCEPTREJECT and PRFNO from NSERIALNO.
        /// </summary>
        public static ExternalMarginPledgeDetailsSC FillExternalMarginPledgeDetailsSC(DbDataReader vDbDataReader)
        {
            ExternalMarginPledgeDetailsSC mMarginPledgorDetails = null;
            if (!vDbDataReader.HasRows) return null;
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // DDATEOFRECEIPT falls back to the execution date. When TryGetDateTime yields
            // default(DateTime), that is DateTime.MinValue, the DPLEDGEEXECDATE value is used;
            // otherwise DDATEOFRECEIPT is read again with GetDateTime. PRFNO also uses a Try
            // helper with the column list.
            mMarginPledgorDetails = ReaderHelper.Single(vDbDataReader, dr => new ExternalMarginPledgeDetailsSC
            {
                DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DPLEDGESETUPDATE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXECDATE"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CPLEDGENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME"),
                CPLACCEPTREJECT = ReaderHelper.GetString(dr, "PLACCEPTREJECT"),
                CLOCKINID = ReaderHelper.GetString(dr, "CLOCKINID"),
                DDATEOFRECEIPT = (ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == default(DateTime)) ? ReaderHelper.GetDateTime(dr, "DPLEDGEEXECDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                PRFNO=ReaderHelper.TryGetInt64(dr, "NSERIALNO", columns)
            });
            return mMarginPledgorDetails;
        }
        #endregion ExternalMarginPledgeDetails

        #region ISIN Grid Details
        /// <summary>
        /// To fill object from Dbdata reader for External Margin Pledge ISIN grid Details
        /// </summary>
        /// <param name="vDbDataReader">sql data reader</param>
        private static List<ExternalMarginPledgeISINSC> FillExternalMarginPledgeISINSC(DbDataReader vDbDataReader)
        {
            List<ExternalMarginPledgeISINSC> mMarginPledgeISINSC = null;
            if (!vDbDataReader.HasRows) return null;
            // CEXCHANGEDID is the integer NEXCHNGEID converted to a string, for example 1 becomes
            // "1", and CIdentifier comes from the CENTITY column. NQUANTITY is read as a nullable
            // double, while NPLEDGEVALUE and CLRATE use the non-nullable getter.
            mMarginPledgeISINSC = vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new ExternalMarginPledgeISINSC
                {
                    CISINCODE =ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetNullableDouble(dr, "NQUANTITY"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                    CLRATE = ReaderHelper.GetDouble(dr, "CLRATE"),
                    CEXCHANGEDID = Convert.ToString(ReaderHelper.GetInt32(dr, "NEXCHNGEID")),
                    NCCID = ReaderHelper.GetInt32(dr, "NCCID"),
                    CUCC = ReaderHelper.GetString(dr, "CUCC"),
                    CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CTMID = ReaderHelper.GetString(dr, "CTMID"),
                    CIdentifier = ReaderHelper.GetString(dr, "CENTITY")
                }).AsParallel().ToList();
            return mMarginPledgeISINSC;
        }
        #endregion ISIN Grid Details
        #region Isin Holding Details
        /// <summary>
        /// To fill object from Dbdata reader for External Margin Pledge ISIN holding Details
        /// </summary>
        /// <param name="vDbDataReader">sql data reader</param>
        public static List<ExternalMarginPledgeHoldingSC> FillExternalMarginPledgeHoldingSC(DbDataReader vDbDataReader)
        {
            List<ExternalMarginPledgeHoldingSC> mMarginPledgeHoldingSC = null;
            if (!vDbDataReader.HasRows) return null;
            // NHOLDINGQTY is read as nullable, while the closing rate and value use the
            // non-nullable getter. NVALUE is taken as the query supplies it; nothing is computed
            // here from quantity and rate.
            mMarginPledgeHoldingSC = vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new ExternalMarginPledgeHoldingSC
                {
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NHOLDINGQTY = ReaderHelper.GetNullableDouble(dr, "NHOLDINGQTY"),
                    NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                    NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                }).AsParallel().ToList();
            return mMarginPledgeHoldingSC;
        }
        #endregion Isin Holding Details
        #region ExternalMarginPledgeTypeSC
        /// <summary>
        /// To fill object from Dbdata reader for External Margin Pledge type details
        /// </summary>
        /// <param name="vDbDataReader">sql data reader</param>
        public static List<ExternalMarginPledgeTypeSC> FillExternalMarginPledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<ExternalMarginPledgeTypeSC> mMarginPledgeTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            // AsParallel is applied before Select as well as after it, so the projection itself
            // may run on several threads. Each row yields a CPLEDGETYPE and CPLEDGECODE pair.
            mMarginPledgeTypeSC = vDbDataReader
                .Cast<DbDataRecord>().AsParallel()
                .Select(dr => new ExternalMarginPledgeTypeSC
                {
                    CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                }).AsParallel().ToList();
            return mMarginPledgeTypeSC;
        }
        #endregion ExternalMarginPledgeTypeSC

        #region ExternalMarginPledgeSubTypeSC
        /// <summary>
        /// To fill object from Dbdata reader for External Margin Pledge Sub type details
        /// </summary>
        /// <param name="vDbDataReader">sql data reader</param>
        public static List<ExternalMarginPledgeSubTypeSC> FillExternalMarginPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<ExternalMarginPledgeSubTypeSC> mMarginPledgeSubTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Each sub-type row carries a CPLEDGECODE beside its own CPLEDGESUBCODE, the same
            // column the type rows carry, which lets a consumer match sub-types to the types from
            // the first result set.
            mMarginPledgeSubTypeSC = vDbDataReader.Cast<DbDataRecord>().AsParallel()
                .Select(dr => new ExternalMarginPledgeSubTypeSC
                {
                    CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                }).AsParallel().ToList();
            return mMarginPledgeSubTypeSC;
        }
        #endregion ExternalMarginPledgeSubTypeSC
        
        #region ExternalPledgorDetails
        /// <summary>
        /// Second single-record mapper for the details shape. It reads DTRANSACTIONDATE and
        /// DDATEOFPLEDGE from columns of those same names, and it also fills NTRANSACTION,
        /// CINTERNALSLIPNO and CPLARREMARKS, none of which FillExternalMarginPledgeDetailsSC sets.
        /// </summary>
        private static ExternalMarginPledgeDetailsSC FillExternalPledgorDetailsSC(DbDataReader vDbDataReader)
        {
            ExternalMarginPledgeDetailsSC mMarginPledgorDetails = null;
            if (!vDbDataReader.HasRows) return null;
            mMarginPledgorDetails = ReaderHelper.Single(vDbDataReader, dr => new ExternalMarginPledgeDetailsSC
            {
                DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                CPLARREMARKS = ReaderHelper.GetString(dr, "CPLARREMARKS")
            });
            return mMarginPledgorDetails;
        }
        #endregion ExternalMarginPledgeDetails
        #region Fill UCC GridData
        /// <summary>
        /// Maps UCC rows. It reads the last result set of GetExternalMarginPledgeDetails and the
        /// first of ExternalMPGetBOName, so both queries must return these columns. CEXCHANGEID is
        /// NEXCHANGEID converted to a string; the column is spelled NEXCHNGEID in the ISIN mapper.
        /// </summary>
        public static List<UCCClientInfoSC> FillMPGetBOName(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            string[] Columns = ReaderHelper.GetColumnNames(vDbDataReader);
            List<UCCClientInfoSC> mMarginPledgeSC = vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new UCCClientInfoSC
                {
                    CEXCHANGEID = Convert.ToString(ReaderHelper.GetInt32(dr, "NEXCHANGEID")),
                    CUCC = ReaderHelper.GetString(dr, "CUCC"),
                    CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CTMID = ReaderHelper.GetString(dr, "CTMID"),
                    NCCID = ReaderHelper.GetInt32(dr, "NCCID")
                }).AsParallel().ToList();

            return mMarginPledgeSC;
        }
        #endregion Fill UCC GridData
        #endregion FillMethods
    }
}
