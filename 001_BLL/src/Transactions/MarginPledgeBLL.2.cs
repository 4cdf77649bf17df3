/*
 * Business layer for margin pledges. Each public instance method creates a MarginPledgeDAL bound
 * to the current user and forwards the call to it. The read methods also hand the DAL a callback
 * that walks the returned result sets in a fixed order. The static Fill methods each map one
 * result set of a DbDataReader into model objects and return null when that set has no rows;
 * GetMarginPledgeDetails and MPGetBOName share them. Read results are packed into a ListContainer
 * and serialized by BLLCompressor into a ServiceResponse, while the save, PRF check and
 * pledgee-name calls return the DAL's plain value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using System.Xml.Serialization;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Masters.Client;
using Ionic.Zip;
using DAL.Transactions;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state beyond the calling user, so each call is independent and builds its own DAL
    /// instance.
    /// </summary>
    public sealed class MarginPledgeBLL
    {
        /// <summary>
        /// User set once by the constructor and passed to every MarginPledgeDAL this class creates.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public MarginPledgeBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #region GetMarginPledgeDetails
        /// <summary>
        /// Loads the pledge master lists, the pledge rows and the selected pledge's details, ISINs,
        /// holdings and client exchange codes in one DAL round trip. It returns them compressed in
        /// a single response.
        /// </summary>
        public ServiceResponse GetMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam)
        {
            // Every list starts as null and stays null if the DAL never runs the callback or its
            // result set is empty, so the container can hold null entries.
            ServiceResponse mServiceResponse = null;
            ListContainer lListContainer = new ListContainer();
            List<MarginPledgeSC> mMarginPledgeSC = null;
            MarginPledgeDetailsSC mMarginPledgeDetailsSC = null;
            List<MarginPledgeISINSC> mMarginPledgeISINSC = null;
            List<MarginPledgeHoldingSC> mMarginPledgeHoldingSC = null;
            List<MarginPledgeTypeSC> mMarginPledgeTypeSC = null;
            List<MarginPledgeSubTypeSC> mMarginPledgeSubTypeSC = null;
            List<UCCClientInfoSC> mUCCGridDetails = null;

            DAL.Transactions.MarginPledgeDAL lMarginPledgeDAL = new DAL.Transactions.MarginPledgeDAL(this.CurrUserObj);

            // The callback reads seven result sets strictly in order, calling NextResult between
            // them. This order must match what the DAL query returns; swapping two Fill calls
            // would map one set's columns onto the wrong type.
            lMarginPledgeDAL.GetMarginPledgeDetails(vMarginPledgeParam, _ =>
            {
                mMarginPledgeTypeSC = FillMarginPledgeTypeSC(_);
                _.NextResult();
                mMarginPledgeSubTypeSC = FillMarginPledgeSubTypeSC(_);
                _.NextResult();
                mMarginPledgeSC = FillMarginPledgeSC(_);
                _.NextResult();
                mMarginPledgeDetailsSC = FillMarginPledgeDetailsSC(_);
                _.NextResult();
                mMarginPledgeISINSC = FillMarginPledgeISINSC(_);
                _.NextResult();
                mMarginPledgeHoldingSC = FillMarginPledgeHoldingSC(_);
                _.NextResult();
                // The last set is the client exchange/UCC data, mapped by the same Fill method
                // that MPGetBOName uses for its first set.
                mUCCGridDetails=FillMPGetBOName(_);
            });
            // The container order differs from the read order: the pledge list comes first and the
            // type and subtype lists come after the holdings. Anything reading the container by
            // position depends on this order, not on the callback's.
            lListContainer.AddCollection(mMarginPledgeSC, mMarginPledgeDetailsSC, mMarginPledgeISINSC, mMarginPledgeHoldingSC, mMarginPledgeTypeSC, mMarginPledgeSubTypeSC, mUCCGridDetails);
            // lListContainer is passed by ref, so the serializer may act on the caller's container
            // directly.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lListContainer);
            return mServiceResponse;
        }
        #endregion

        #region GetBoName

        /// <summary>
        /// Returns a client's exchange/UCC rows, their holdings and a pledgee name for one firm and
        /// BO id.
        /// </summary>
        public ServiceResponse MPGetBOName(int vNFirmnumber, string vClientBoid)
        {
            ServiceResponse mServiceResponse = null;
            String mPledgeeName = string.Empty;
            ListContainer lListContainer = new ListContainer();
            List<UCCClientInfoSC> mMarginPledgeSC = null;
            List<MarginPledgeHoldingSC> mMarginPledgeHoldingSC = null;

            DAL.Transactions.MarginPledgeDAL lMarginPledgeDAL = new DAL.Transactions.MarginPledgeDAL(this.CurrUserObj);

            // The pledgee name is the DAL method's return value, while the two lists are filled by
            // the callback from consecutive result sets: exchange data first, then holdings.
            mPledgeeName = lMarginPledgeDAL.MPGetBOName(vNFirmnumber, vClientBoid, _ =>
            {
                mMarginPledgeSC = FillMPGetBOName(_);
                _.NextResult();
                mMarginPledgeHoldingSC = FillMarginPledgeHoldingSC(_);
            });
            // The name string sits between the two lists in the container, so readers of this
            // response see list, string, list.
            lListContainer.AddCollection(mMarginPledgeSC, mPledgeeName, mMarginPledgeHoldingSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lListContainer);
            return mServiceResponse;
        }

        #endregion

        #region SaveMarginPledgeDetails

        /// <summary>
        /// Converts the uploaded file to CSV before saving and returns whatever key string the DAL
        /// produces.
        /// </summary>
        public string SaveMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam)
        {
            string vRetKeyValue = string.Empty;
            // Overwrites IFileName on the caller's parameter object with the generated CSV's name.
            // After this call the caller's object no longer holds the original file name, and the
            // DAL saves with the new one.
            vMarginPledgeParam.IFileName = UploadFileBLL.GenerateCSVFile(vMarginPledgeParam.IFileName);
            vRetKeyValue =new  DAL.Transactions.MarginPledgeDAL(this.CurrUserObj).SaveMarginPledgeDetails(vMarginPledgeParam);
            return vRetKeyValue;
        }
        #endregion

               /// <summary>
               /// Forwards the PRF number and firm to the DAL and returns its boolean unchanged;
               /// the meaning of true is decided there.
               /// </summary>
               public bool  CheckPRFNoForMargin(int vPRFNo, int vFirmNumber)
        {
            bool vRetCode = new DAL.Transactions.MarginPledgeDAL(this.CurrUserObj).CheckPRFNoForMargin(vPRFNo,vFirmNumber);
            return vRetCode;
        }

        #region MPGetPledgeeName


        /// <summary>
        /// Plain pass-through returning the DAL's pledgee name for the firm and BO id.
        /// </summary>
        public string MPGetPledgeeName(int vNFirmnumber, string vClientBoid)
        {
           string mPledgee= new DAL.Transactions.MarginPledgeDAL(this.CurrUserObj).MPGetPledgeeName(vNFirmnumber, vClientBoid);
           return mPledgee;
        }
        #endregion


        #region FillMarginPledgeSC_ByDbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps one result set into a list of pledge rows, or returns null when the set is empty
        /// rather than returning an empty list.
        /// </summary>
        public static List<MarginPledgeSC> FillMarginPledgeSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            // Column names are read once so the TryGet helpers can be handed the set's actual
            // columns instead of looking them up per row.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            List<MarginPledgeSC> mList = vDbDataReader.Cast<DbDataRecord>()
                                .Select(dr => new MarginPledgeSC
                                {
                                    NSERIALNO = ReaderHelper.TryGetInt64(dr, MarginPledgeSC.NSERIALNOColumn, mColumns),
                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, MarginPledgeSC.NFIRMNUMBERColumn),
                                    CPLEDGORBOID = ReaderHelper.GetString(dr, MarginPledgeSC.CPLEDGORBOIDColumn),
                                    CSTATUSFLAG = ReaderHelper.GetString(dr, MarginPledgeSC.CSTATUSFLAGColumn),
                                    CMAKER = ReaderHelper.GetString(dr, MarginPledgeSC.CMAKERColumn),
                                    NENTRYMETHOD = ReaderHelper.TryGetInt32(dr, MarginPledgeSC.NENTRYMETHODColumn, mColumns),
                                    NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, MarginPledgeSC.NPLEDGESEQUENCENOColumn, mColumns),
                                    CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, MarginPledgeSC.CINTERNALSLIPNOColumn, mColumns),
                                    DDATEOFPLEDGE = ReaderHelper.TryGetNullableDateTime(dr, "DPLEDGEEXECDATE", mColumns),
                                    NSUBTRAN = ReaderHelper.GetInt32(dr, MarginPledgeSC.NSUBTRANColumn),

                                }).AsParallel().ToList(); ;

            return mList;
        }
        #endregion

        #region FillMarginPledgeDetailsSC_By DbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps the single details row of its result set, or returns null when the set has no rows.
        /// </summary>
        public static MarginPledgeDetailsSC FillMarginPledgeDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // DTRANSACTIONDATE is taken from DPLEDGESETUPDATE and DDATEOFPLEDGE from
            // DPLEDGEEXECDATE. Several other fields, such as CPLEDGENAME from CPLEDGEENAME and
            // CPLACCEPTREJECT from PLACCEPTREJECT, also use literal column names that differ from
            // the property names.
            MarginPledgeDetailsSC mMarginPledgeDetailsSC = vDbDataReader
           .Single<MarginPledgeDetailsSC>(dr => new MarginPledgeDetailsSC
           {
               DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DPLEDGESETUPDATE"),
               CPLEDGECODE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGECODEColumn),
               CPLEDGORBOID = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGORBOIDColumn),
               CPLEDGEEBOID = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGEEBOIDColumn),
               DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXECDATE"),
               DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, MarginPledgeDetailsSC.DPLEDGEEXPDATEColumn),
               CAGREEMENTNO = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CAGREEMENTNOColumn),
               CSECURITYTYPE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CSECURITYTYPEColumn),
               CCLIENTNAME = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CCLIENTNAMEColumn),
               CPLEDGESUBCODE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGESUBCODEColumn),
               CPLEDGETYPE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGETYPEColumn),
               CPLEDGESUBTYPE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGESUBTYPEColumn),
               CSTATUSFLAG = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CSTATUSFLAGColumn),
               CMAKER = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CMAKERColumn),
               NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, MarginPledgeDetailsSC.NPLEDGESEQUENCENOColumn),
               NFIRMNUMBER = ReaderHelper.GetInt32(dr, MarginPledgeDetailsSC.NFIRMNUMBERColumn),
               CCHECKER= ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CCHECKERColumn),
               CPLEDGENAME= ReaderHelper.GetString(dr, "CPLEDGEENAME"),
               CPLACCEPTREJECT= ReaderHelper.GetString(dr, "PLACCEPTREJECT"),
               CLOCKINID= ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CLOCKINIDColumn),
               DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, MarginPledgeDetailsSC.DDATEOFRECEIPTColumn, columns) == DateTime.MinValue ? 
               ReaderHelper.GetDateTime(dr, MarginPledgeDetailsSC.DDATEOFPLEDGEColumn) : ReaderHelper.GetDateTime(dr, MarginPledgeDetailsSC.DDATEOFRECEIPTColumn),
               PRFNO = ReaderHelper.TryGetInt64(dr, "NSERIALNO", columns),
               CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE")

           });
            return mMarginPledgeDetailsSC;
        }
        #endregion

        #region FillMarginPledgeISINSC by DbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps the pledged ISIN lines, each with its exchange, segment, clearing and UCC codes, or
        /// returns null for an empty set.
        /// </summary>
        static List<MarginPledgeISINSC> FillMarginPledgeISINSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            List<MarginPledgeISINSC> mList = vDbDataReader.Cast<DbDataRecord>()
                                .Select(dr => new MarginPledgeISINSC
                                {
                                    CISINCODE = ReaderHelper.GetString(dr, MarginPledgeISINSC.CISINCODEColumn),
                                    NQUANTITY = ReaderHelper.GetNullableDouble(dr, MarginPledgeISINSC.NQUANTITYColumn),
                                    CISINSHORTNAME = ReaderHelper.GetString(dr, MarginPledgeISINSC.CISINSHORTNAMEColumn),
                                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, MarginPledgeISINSC.NSUBTRANSACTIONColumn),
                                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                                    CLRATE = ReaderHelper.GetDouble(dr, MarginPledgeISINSC.CLRATEColumn),
                                    CEXCHANGEDID = ReaderHelper.GetString(dr, "cexchangeid"),
                                    NCCID = ReaderHelper.GetInt32(dr, MarginPledgeISINSC.NCCIDColumn),
                                    CUCC = ReaderHelper.GetString(dr, MarginPledgeISINSC.CUCCColumn),
                                    CSEGMENTCODE = ReaderHelper.GetString(dr, MarginPledgeISINSC.CSEGMENTCODEColumn),
                                    CCMID = ReaderHelper.GetString(dr, MarginPledgeISINSC.CCMIDColumn),
                                    CTMID = ReaderHelper.GetString(dr, MarginPledgeISINSC.CTMIDColumn),
                                    CIdentifier=ReaderHelper.GetString(dr,"CENTITY")
                                }).AsParallel().ToList();

            return mList;
        }


        #endregion

        #region FillMarginPledgeHoldingSC by DbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps holding rows (ISIN, quantity, closing rate, value) and is reused by both public
        /// read methods. It returns null when the set has no rows.
        /// </summary>
        public static List<MarginPledgeHoldingSC> FillMarginPledgeHoldingSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            List<MarginPledgeHoldingSC> mList = vDbDataReader.Cast<DbDataRecord>()
                                .Select(dr => new MarginPledgeHoldingSC
                                {
                                    CISINCODE = ReaderHelper.GetString(dr, MarginPledgeHoldingSC.CISINCODEColumn),
                                    CISINSHORTNAME = ReaderHelper.GetString(dr, MarginPledgeHoldingSC.CISINSHORTNAMEColumn),
                                    NHOLDINGQTY = ReaderHelper.GetNullableDouble(dr, MarginPledgeHoldingSC.NHOLDINGQTYColumn),
                                    NCLOSINGRATE = ReaderHelper.GetDouble(dr, MarginPledgeHoldingSC.NCLOSINGRATEColumn),
                                    NVALUE = ReaderHelper.GetDouble(dr, MarginPledgeHoldingSC.NVALUEColumn)
                                }).AsParallel().ToList();

            return mList;
        }
        #endregion

        #region FillMarginPledgeTypeSC by DbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps the pledge type list of code and description, or returns null when empty. Here
        /// AsParallel is applied to the reader before Cast, unlike the list mappers that apply it
        /// after Select.
        /// </summary>
        public static List<MarginPledgeTypeSC> FillMarginPledgeTypeSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            List<MarginPledgeTypeSC> mList = vDbDataReader.AsParallel().Cast<DbDataRecord>()
                                .Select(dr => new MarginPledgeTypeSC
                                {
                                    CPLEDGETYPE = ReaderHelper.GetString(dr, MarginPledgeTypeSC.CPLEDGETYPEColumn),
                                    CPLEDGECODE = ReaderHelper.GetString(dr, MarginPledgeTypeSC.CPLEDGECODEColumn)
                                }).ToList();

            return mList;
        }
        #endregion

        #region FillMarginPledgeSubTypeSC by DbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps pledge subtypes. Each row carries its parent CPLEDGECODE, which links it to an
        /// entry from FillMarginPledgeTypeSC.
        /// </summary>
        public static List<MarginPledgeSubTypeSC> FillMarginPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            List<MarginPledgeSubTypeSC> mList = vDbDataReader.AsParallel().Cast<DbDataRecord>()
                                .Select(dr => new MarginPledgeSubTypeSC
                                {
                                    CPLEDGESUBTYPE = ReaderHelper.GetString(dr, MarginPledgeSubTypeSC.CPLEDGESUBTYPEColumn),
                                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, MarginPledgeSubTypeSC.CPLEDGESUBCODEColumn),
                                    CPLEDGECODE = ReaderHelper.GetString(dr, MarginPledgeSubTypeSC.CPLEDGECODEColumn)
                                }).ToList();

            return mList;
        }
        #endregion

        #region FillExternalPledgorDetailsSC_By DbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps a details row like FillMarginPledgeDetailsSC, but reads DTRANSACTIONDATE and
        /// DDATEOFPLEDGE through the model's column constants. It also fills NTRANSACTION,
        /// CINTERNALSLIPNO and CPLARREMARKS and has no receipt-date fallback.
        /// </summary>
        private static MarginPledgeDetailsSC FillExternalPledgorDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            MarginPledgeDetailsSC mMarginPledgeDetailsSC = vDbDataReader
           .Single<MarginPledgeDetailsSC>(dr => new MarginPledgeDetailsSC
           {
               DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, MarginPledgeDetailsSC.DTRANSACTIONDATEColumn),
               CPLEDGECODE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGECODEColumn),
               CPLEDGORBOID = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGORBOIDColumn),
               CPLEDGEEBOID = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGEEBOIDColumn),
               DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, MarginPledgeDetailsSC.DDATEOFPLEDGEColumn),
               DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, MarginPledgeDetailsSC.DPLEDGEEXPDATEColumn),
               CAGREEMENTNO = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CAGREEMENTNOColumn),
               CSECURITYTYPE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CSECURITYTYPEColumn),
               CCLIENTNAME = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CCLIENTNAMEColumn),
               NTRANSACTION = ReaderHelper.GetInt32(dr, MarginPledgeDetailsSC.NTRANSACTIONColumn),
               CPLEDGESUBCODE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGESUBCODEColumn),
               CPLEDGETYPE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGETYPEColumn),
               CPLEDGESUBTYPE = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLEDGESUBTYPEColumn),
               CSTATUSFLAG = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CSTATUSFLAGColumn),
               CMAKER = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CMAKERColumn),
               NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, MarginPledgeDetailsSC.NPLEDGESEQUENCENOColumn),
               NFIRMNUMBER = ReaderHelper.GetInt32(dr, MarginPledgeDetailsSC.NFIRMNUMBERColumn),
               CCHECKER = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CCHECKERColumn),
               CINTERNALSLIPNO = ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CINTERNALSLIPNOColumn),
               CPLARREMARKS= ReaderHelper.GetString(dr, MarginPledgeDetailsSC.CPLARREMARKSColumn)

           });
            return mMarginPledgeDetailsSC;
        }
        #endregion


        #region FillMPGetBOName_ByDbDataReader(DbDataReader dr)
        /// <summary>
        /// Maps client exchange/UCC rows (exchange, UCC, segment, CM and TM ids, CC id), or returns
        /// null for an empty set. Despite its name it reads no BO name.
        /// </summary>
        public static List<UCCClientInfoSC> FillMPGetBOName(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }
            // mColumns is collected here, but every field below uses plain Get calls by name or
            // constant, so each of these columns must be present in the set.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            List<UCCClientInfoSC> mList = vDbDataReader.Cast<DbDataRecord>()
                                .Select(dr => new UCCClientInfoSC
                                {
                                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                                    CUCC = ReaderHelper.GetString(dr, "CUCC"),
                                    CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                                    CCMID = ReaderHelper.GetString(dr, UCCClientInfoSC.CCMIDColumn),
                                    CTMID = ReaderHelper.GetString(dr, UCCClientInfoSC.CTMIDColumn),
                                    NCCID = ReaderHelper.GetInt32(dr, UCCClientInfoSC.NCCIDColumn)



                                }).AsParallel().ToList(); ;

            return mList;
        }
        #endregion

    }
}
