/*
 * Turns depository pledge data read through PledgeDAL into typed lists and returns them in a
 * serialized ServiceResponse, and passes pledge saves, request-number checks and owner-name
 * lookups through to the same data layer. GetPledgeDetails and GetHoldingDetails give PledgeDAL a
 * callback that receives a DbDataReader; the static Fill methods each turn one result set into
 * objects. The Fill calls must follow the order of the result sets, because each call reads the
 * current set and NextResult moves to the next. Every PledgeDAL is built with the user handed to
 * the constructor, so all calls run as that user.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;
using Model.Transactions;
using Model.Authentication;
using BLL;
using DAL.Transactions;
using DAL.DALBase;
using Model.Exceptions;
using System.Linq.Expressions;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state other than the current user, so one instance can serve several calls in a
    /// row; every public call creates a new PledgeDAL.
    /// </summary>
    public sealed class PledgeBLL
    {
        #region Constructor
        /// <summary>
        /// Set only by the constructor and passed to every PledgeDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public PledgeBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion




        /// <summary>
        /// GetPledgeDetails
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetPledgeDetails(PledgeParam vPledgeParam)
        {
            #region RegionDeclaration

            ServiceResponse mResult = null;
            ListContainer mListContainer = new ListContainer();
            List<PledgeSC> mPledgeSC = null;
            PledgeDetailsSC mPledgeDetailsSC = null;
            List<PledgeISINSC> mPledgeISINSC = null;
            List<PledgeHoldingSC> mPledgeHoldingSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;

            #endregion

            // The callback reads six result sets in a fixed order: pledge rows, pledge details,
            // securities, holdings, pledge types and subtypes. Calling NextResult between fills
            // keeps each Fill method on its own set, so adding or reordering a set in the data
            // layer means changing this sequence to match.
            new PledgeDAL(this.CurrUserObj).GetPledgeDetails(vPledgeParam, vReader =>
            {
                #region FillPledgeDetails
                mPledgeSC = PledgeBLL.FillPledgeSC(vReader);
                vReader.NextResult();
                // The comparison is exact and case-sensitive, so only the window type "External
                // Pledgor" takes the shorter external mapping; any other value, including null,
                // uses the full details mapping.
                if (vPledgeParam.WindowType == "External Pledgor")
                {
                    mPledgeDetailsSC = PledgeBLL.FillExternalPledgorDetailsSC(vReader);
                }
                else
                {
                    mPledgeDetailsSC = PledgeBLL.FillPledgeDetailsSC(vReader);
                }
                vReader.NextResult();
                mPledgeISINSC = PledgeBLL.FillPledgeISINSC(vReader);
                vReader.NextResult();
                mPledgeHoldingSC = PledgeBLL.FillPledgeHoldingSC(vReader);
                vReader.NextResult();
                mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                vReader.NextResult();
                mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);

                #endregion

                mResult = BLLCompressor.Serialize(ref mListContainer);
            });
            // Callers read the container by position in this order: pledges, details, securities,
            // holdings, types, subtypes. An entry is null when its result set had no rows, because
            // each Fill method returns null on an empty set.
            mListContainer.AddCollection(new object[] { mPledgeSC, mPledgeDetailsSC, mPledgeISINSC, mPledgeHoldingSC, mPledgeTypeSC, mPledgeSubTypeSC });
            mResult = BLLCompressor.Serialize(ref mListContainer);
            return mResult;
        }

        /// <summary>
        /// GetHoldingDetails
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetHoldingDetails(int vNFirmnumber, string vClientBoid, string vCurrentyear, DateTime vHoldingDate)
        {
            #region RegionDeclaration

            ServiceResponse mResult = null;
            ListContainer mListContainer = new ListContainer();
            List<PledgeHoldingSC> mPledgeHoldingSC = null;
            string vHoldingDates = string.Empty;

            #endregion
            mListContainer = new ListContainer();
            // The data layer's callback fills the holdings list for the given firm number, client
            // BOID, year and holding date.
            vHoldingDates = (new PledgeDAL(this.CurrUserObj).GetHoldingDetails(vNFirmnumber, vClientBoid, vCurrentyear, vHoldingDate, vReader =>
            {
                #region FillHoldingDetails
                mPledgeHoldingSC = PledgeBLL.FillPledgeHoldingSC(vReader);

                #endregion
            }));

            // The container holds a single entry, which is null when the holding query returned no
            // rows.
            mListContainer.AddCollection(new object[] { mPledgeHoldingSC });
            mResult = BLLCompressor.Serialize(ref mListContainer);
            return mResult;
        }


        /// <summary>
        /// SavePledgeDetails
        /// </summary>
        /// <param name="vParam"></param>
        /// <returns></returns>
        public string SavePledgeDetails(PledgeParam vParam, string vUact)
        {
            string vMsg = string.Empty;

            // IFileName is replaced with the value GenerateCSVFile returns for it before the save,
            // so the data layer stores that value rather than the name the caller passed in.
            vParam.IFileName = UploadFileBLL.GenerateCSVFile(vParam.IFileName);

            // The message string from the data layer is returned to the caller unchanged.
            vMsg = (new PledgeDAL(this.CurrUserObj).SavePledgeDetails(vParam, vUact));

            return vMsg;
        }
        
        public bool CheckPRFNo(int vPRFNo, int vFirmNumber)
        {
            // Hands the request number and firm number to the data layer and returns its boolean
            // result as is.
            return new PledgeDAL(this.CurrUserObj).CheckPRFNo(vPRFNo, vFirmNumber);
        }

        /// <summary>
        /// GetBOName
        /// </summary>
        /// <param name="vNFirmnumber"></param>
        /// <param name="vClientBoid"></param>
        /// <returns></returns>
        public string GetBOName(int vNFirmnumber, string vClientBoid)
        {
            // Returns the name the data layer finds for this firm number and client BOID, with no
            // further handling.
            return (new PledgeDAL(this.CurrUserObj).GetBOName(vNFirmnumber, vClientBoid));
        }

        #region Fill Methods
        /// <summary>
        /// FillPledgeSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<PledgeSC> FillPledgeSC(DbDataReader vDbDataReader)
        {
            List<PledgeSC> mResult = null;

            // An empty result set gives null rather than an empty list, so callers must check for
            // null.
            if (!vDbDataReader.HasRows)
                return null;

            #region RegionDeclarations

            // The column names let the TryGet readers handle columns that may be missing from the
            // set; the plain Get readers are used for columns this mapping requires.
            String[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            #endregion

            // PLINQ without AsOrdered does not keep source order, so the list may not match the
            // row order of the result set. NSERIALNO is read here as the serial number, while the
            // details mapping reads the same column as PRFNO.
            mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgeSC()
            {
                #region Assignments

                NSERIALNO = ReaderHelper.TryGetInt64(dr, "NSERIALNO", mColumns),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                NENTRYMETHOD = ReaderHelper.TryGetInt32(dr, "NENTRYMETHOD", mColumns),
                NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, "NPLEDGESEQUENCENO", mColumns),
                CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, "CINTERNALSLIPNO", mColumns),
                DDATEOFPLEDGE = ReaderHelper.TryGetNullableDateTime(dr, "DDATEOFPLEDGE", mColumns),
                NSUBTRAN = ReaderHelper.GetInt32(dr, "NSUBTRAN")

                #endregion

            }).AsParallel().ToList();

            return mResult;
        }

        /// <summary>
        /// FillPledgeDetailsSC 
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static PledgeDetailsSC FillPledgeDetailsSC(DbDataReader vDbDataReader)
        {
            PledgeDetailsSC mResult = null;

            if (!vDbDataReader.HasRows)
                return null;

            #region RegionDeclarations

            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);

            #endregion

            // Builds one PledgeDetailsSC from the set through ReaderHelper.Single. Nullable
            // readers are used only for the expiry date here.
            mResult = ReaderHelper.Single(vDbDataReader, dr => new PledgeDetailsSC()
            {
                #region Assignments

                DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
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
                CPLEDGENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME"),
                CPLARSTATUS = ReaderHelper.GetString(dr, "CPLARSTATUS"),
                CPLACCEPTREJECT = ReaderHelper.GetString(dr, "PLACCEPTREJECT"),
                CPLAREXPORT = ReaderHelper.GetString(dr, "CPLAREXPORT"),
                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                CPLARREMARKS = ReaderHelper.GetString(dr, "CPLARREMARKS"),
                DACCEPTDATE = ReaderHelper.GetDateTime(dr, "DACCEPTDATE"),
                CLOCKINID = ReaderHelper.GetString(dr, "CLOCKINID"),
                DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == DateTime.MinValue ? 
                                 ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE") : 
                                 ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                PRFNO = (ReaderHelper.TryGetInt64(dr, "NSERIALNO", columns))

                #endregion
            });

            return mResult;
        }

        /// <summary>
        /// FillPledgeISINSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        static List<PledgeISINSC> FillPledgeISINSC(DbDataReader vDbDataReader)
        {
            List<PledgeISINSC> mResult = null;

            // Returns null for an empty set, and GetPledgeDetails passes that null on into the
            // container.
            if (!vDbDataReader.HasRows)
                return null;

            // NQUANTITY is read as a nullable value, while the pledge value, unpledge, confiscate
            // and rate columns go through the non-nullable reader. Row order is not kept, because
            // the query runs through PLINQ without ordering.
            mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgeISINSC()
            {
                #region Assignments

                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                NQUANTITY = ReaderHelper.GetNullableDouble(dr, "NQUANTITY"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                NUNPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                NCONFISCATEQUANTITY = ReaderHelper.GetDouble(dr, "NCONFISCATEQUANTITY"),
                CLRATE = ReaderHelper.GetDouble(dr, "CLRATE"),

                #endregion

            }).AsParallel().ToList();

            return mResult;
        }

        /// <summary>
        /// FillPledgeHoldingSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<PledgeHoldingSC> FillPledgeHoldingSC(DbDataReader vDbDataReader)
        {
            List<PledgeHoldingSC> mResult = null;

            // Both GetPledgeDetails and GetHoldingDetails use this mapping, so a change to the
            // holding columns affects both results.
            if (!vDbDataReader.HasRows)
                return null;

            // NHOLDINGQTY is nullable, while the closing rate and value are read as plain doubles.
            mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgeHoldingSC()
            {
                #region Assignments

                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NHOLDINGQTY = ReaderHelper.GetNullableDouble(dr, "NHOLDINGQTY"),
                NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                NVALUE = ReaderHelper.GetDouble(dr, "NVALUE")

                #endregion

            }).AsParallel().ToList();

            return mResult;
        }

        /// <summary>
        /// FillPledgeTypeSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<PledgeTypeSC> FillPledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<PledgeTypeSC> mResult = null;

            if (!vDbDataReader.HasRows)
                return null;
        
            // Each type row gives a display type and its CPLEDGECODE. Subtype rows carry the same
            // code, so a subtype can be matched to its type.
            mResult = ((IEnumerable<PledgeTypeSC>)vDbDataReader.AsParallel().Cast<DbDataRecord>().Select(dr => new PledgeTypeSC()
            {
                #region Assignments

                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")

                #endregion

            })).AsParallel().ToList();

            return mResult;
        }

        /// <summary>
        /// FillPledgeSubTypeSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<PledgeSubTypeSC> FillPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<PledgeSubTypeSC> mResult = null;

            if (!vDbDataReader.HasRows)
                return null;

           
            // CPLEDGECODE links each subtype to a type from FillPledgeTypeSC. CPLEDGESUBCODE
            // matches the subcode in the pledge details.
            mResult = ((IEnumerable<PledgeSubTypeSC>)vDbDataReader.AsParallel().Cast<DbDataRecord>().Select(dr => new PledgeSubTypeSC()
            {
                #region Assignments

                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")

                #endregion

            })).AsParallel().ToList();

            return mResult;
        }


        /// <summary>
        /// Used only when the window type is "External Pledgor". It maps the same core columns as
        /// FillPledgeDetailsSC, but leaves the pledgee name, the PL accept, reject, status and
        /// export fields, the accept date, lock id, receipt date and PRFNO at their defaults,
        /// because this set is not read for them.
        /// </summary>
        private static PledgeDetailsSC FillExternalPledgorDetailsSC(DbDataReader vDbDataReader)
        {
            PledgeDetailsSC mResult = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Because no column names are collected here, every field uses a plain Get reader, so
            // all of these columns must be present in the external pledgor set.
            mResult = ReaderHelper.Single(vDbDataReader, dr => new PledgeDetailsSC()
            {
                #region Assignments

                DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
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
               
                #endregion
            });

            return mResult;
        }
        #endregion
    }
}
