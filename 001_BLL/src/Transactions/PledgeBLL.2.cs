/*
 * Builds the data for pledge screens and passes pledge saves and lookups through to the data
 * layer. Each public instance method creates a new PledgeDAL with the stored current user. The DAL
 * calls back with an open reader, and the static Fill methods turn its result sets into model
 * objects. A Fill method returns null when a result set has no rows. The read methods add these
 * lists to a ListContainer, which BLLCompressor then serializes into a ServiceResponse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BelmeRa.Model;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;


namespace BLL.Transactions
{
    public sealed class PledgeBLL
    {
        /// <summary>
        /// User context set by the constructor and handed to every PledgeDAL created here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public PledgeBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Reads six result sets from one reader in a fixed order: the pledge list, one details
        /// row, the ISIN lines, holdings, pledge types and pledge subtypes. Each NextResult call
        /// moves to the next set, so the order here must match the order in which the query returns
        /// them. If a set is read out of step, the column lookups in the Fill method fail.
        /// </summary>
        public ServiceResponse GetPledgeDetails(PledgeParam vPledgeParam)
        {
            ServiceResponse mResult = null;
            ListContainer mListContainer = new ListContainer();
            List<PledgeSC> mPledgeSC = null;
            PledgeDetailsSC mPledgeDetailsSC = null;
            List<PledgeISINSC> mPledgeISINSC = null;
            List<PledgeHoldingSC> mPledgeHoldingSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;

            new DAL.Transactions.PledgeDAL(CurrUserObj).GetPledgeDetails(vPledgeParam, vReader =>
            {
                mPledgeSC = FillPledgeSC(vReader);
                vReader.NextResult();


                // An exact, case-sensitive match on "External Pledgor" selects the smaller
                // external mapper. Any other WindowType, null included, uses the full mapper,
                // which needs the acceptance and receipt columns.
                if (vPledgeParam.WindowType == "External Pledgor")
                {
                    mPledgeDetailsSC = FillExternalPledgorDetailsSC(vReader);
                }
                else
                {
                    mPledgeDetailsSC = FillPledgeDetailsSC(vReader);
                }

                vReader.NextResult();
                mPledgeISINSC = FillPledgeISINSC(vReader);
                vReader.NextResult();
                mPledgeHoldingSC = FillPledgeHoldingSC(vReader);
                vReader.NextResult();
                mPledgeTypeSC = FillPledgeTypeSC(vReader);
                vReader.NextResult();
                mPledgeSubTypeSC = FillPledgeSubTypeSC(vReader);
                mResult = BLLCompressor.Serialize(ref mListContainer);
            });

            // Any result set that had no rows adds null here, not an empty list, so callers must
            // check each entry of the container.
            mListContainer.AddCollection(mPledgeSC, mPledgeDetailsSC, mPledgeISINSC, mPledgeHoldingSC, mPledgeTypeSC, mPledgeSubTypeSC);
            // Serializes the container after the callback has filled all six slots, and this
            // response is the one returned.
            mResult = BLLCompressor.Serialize(ref mListContainer);

            return mResult;
        }

        /// <summary>
        /// Fetches only holdings for one client BOID, firm, year and holding date. The response
        /// carries just the holdings list, which is null when the reader has no rows.
        /// </summary>
        public ServiceResponse GetHoldingDetails(int vNFirmnumber, string vClientBoid, string vCurrentyear, DateTime vHoldingDate)
        {
            ServiceResponse Result = null;
            ListContainer mListContainer = new ListContainer();
            List<PledgeHoldingSC> mPledgeHoldingSC = null;
            string MsgPledgeNo = string.Empty;

            mListContainer = new ListContainer();

            MsgPledgeNo = new DAL.Transactions.PledgeDAL(CurrUserObj).GetHoldingDetails(vNFirmnumber, vClientBoid, vCurrentyear, vHoldingDate, vReader =>
            {
                mPledgeHoldingSC = FillPledgeHoldingSC(vReader);
            });
            mListContainer.AddCollection(mPledgeHoldingSC);
            Result = BLLCompressor.Serialize(ref mListContainer);

            return Result;
        }

        /// <summary>
        /// Replaces the file name on the parameter before saving. It then returns the DAL's save
        /// result string as it is.
        /// </summary>
        public string SavePledgeDetails(PledgeParam vParam, string vUact)
        {
            string Result = string.Empty;
            // Must run before the save, because the DAL reads IFileName from the same vParam
            // object that this line overwrites.
            vParam.IFileName = UploadFileBLL.GenerateCSVFile(vParam.IFileName);

            Result = new DAL.Transactions.PledgeDAL(CurrUserObj).SavePledgeDetails(vParam, vUact);
            return Result;
        }

        /// <summary>
        /// Passes the PRF number check straight to the DAL and returns its boolean unchanged.
        /// </summary>
        public bool CheckPRFNo(int vPRFNo, int vFirmNumber)
        {
            bool Result = new DAL.Transactions.PledgeDAL(CurrUserObj).CheckPRFNo(vPRFNo, vFirmNumber);
            return Result;
        }

        /// <summary>
        /// Returns the beneficiary owner name that the DAL finds for the firm and client BOID.
        /// </summary>
        public string GetBOName(int vNFirmnumber, string vClientBoid)
        {
            string Result = new DAL.Transactions.PledgeDAL(CurrUserObj).GetBOName(vNFirmnumber, vClientBoid);
            return Result;
        }

        #region File Fill Method for Web Request

        /// <summary>
        /// Reads the column names once so that the Try getters can skip optional columns.
        /// NSERIALNO, NENTRYMETHOD, NPLEDGESEQUENCENO, CINTERNALSLIPNO, DDATEOFPLEDGE and NSUBTRAN
        /// may be missing. NFIRMNUMBER, CPLEDGORBOID, CSTATUSFLAG and CMAKER must be present.
        /// AsOrdered keeps the rows in reader order, which the other list mappers here do not ask
        /// for.
        /// </summary>
        public static List<PledgeSC> FillPledgeSC(DbDataReader vDbDataReader)
        {
            string[] mColumns;

            List<PledgeSC> mList = null;
            if (vDbDataReader.HasRows == false)
                return null;

            mColumns = vDbDataReader.GetColumnNames();
            mList = (from DbDataRecord dr in vDbDataReader
                     select new PledgeSC
                     {
                         NSERIALNO = ReaderHelper.TryGetInt64(dr, "NSERIALNO", mColumns),
                         NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                         CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                         CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                         CMAKER = dr.GetString("CMAKER"),
                         NENTRYMETHOD = dr.TryGetInt32("NENTRYMETHOD", mColumns),
                         NPLEDGESEQUENCENO = dr.TryGetInt64("NPLEDGESEQUENCENO", mColumns),
                         CINTERNALSLIPNO = dr.TryGetString("CINTERNALSLIPNO", mColumns),
                         DDATEOFPLEDGE = dr.TryGetNullableDateTime("DDATEOFPLEDGE", mColumns),
                         NSUBTRAN = dr.TryGetInt32("NSUBTRAN", mColumns)
                     }).AsParallel().AsOrdered().ToList();
            return mList;
        }

        /// <summary>
        /// Maps the single details row through the reader's Single helper. Every column is read
        /// directly except DDATEOFRECEIPT and NSERIALNO, so the query must supply all the others.
        /// Some property names differ from their columns: CPLEDGENAME comes from CPLEDGEENAME and
        /// CPLACCEPTREJECT from PLACCEPTREJECT. DDATEOFRECEIPT falls back to DDATEOFPLEDGE when
        /// TryGetDateTime gives DateTime.MinValue. For example, if the receipt column is absent and
        /// the pledge date is 10 March, the receipt date becomes 10 March. PRFNO comes from
        /// NSERIALNO when that column exists.
        /// </summary>
        public static PledgeDetailsSC FillPledgeDetailsSC(DbDataReader vDbDataReader)
        {
            string[] columns;

            PledgeDetailsSC oPledgeDetailsSC = null;
            if (vDbDataReader.HasRows == false)
                return null;

            columns = vDbDataReader.GetColumnNames();
            oPledgeDetailsSC = vDbDataReader.Single(dr => new PledgeDetailsSC
            {
                DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                CPLEDGECODE = dr.GetString("CPLEDGECODE"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                DDATEOFPLEDGE = dr.GetDateTime("DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = dr.GetNullableDateTime("DPLEDGEEXPDATE"),
                CAGREEMENTNO = dr.GetString("CAGREEMENTNO"),
                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                NTRANSACTION = dr.GetInt32("NTRANSACTION"),
                CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                CPLEDGETYPE = dr.GetString("CPLEDGETYPE"),
                CPLEDGESUBTYPE = dr.GetString("CPLEDGESUBTYPE"),
                CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                CMAKER = dr.GetString("CMAKER"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CCHECKER = dr.GetString("CCHECKER"),
                CPLEDGENAME = dr.GetString("CPLEDGEENAME"),
                CPLARSTATUS = dr.GetString("CPLARSTATUS"),
                CPLACCEPTREJECT = dr.GetString("PLACCEPTREJECT"),
                CPLAREXPORT = dr.GetString("CPLAREXPORT"),
                CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                CPLARREMARKS = dr.GetString("CPLARREMARKS"),
                DACCEPTDATE = dr.GetDateTime("DACCEPTDATE"),
                CLOCKINID = dr.GetString("CLOCKINID"),
                DDATEOFRECEIPT = dr.TryGetDateTime("DDATEOFRECEIPT", columns) == DateTime.MinValue ? dr.GetDateTime("DDATEOFPLEDGE") : dr.GetDateTime("DDATEOFRECEIPT"),
                PRFNO = dr.TryGetInt64("NSERIALNO", columns),
                CREASONCODE = dr.GetString("CREASONCODE")
            });

            return oPledgeDetailsSC;
        }

        /// <summary>
        /// Maps each ISIN line of the pledge. NEXCHNGEID is read as an int and stored as its string
        /// form in CEXCHANGEDID, and CENTITY fills CIdentifier. Only NQUANTITY is read as nullable,
        /// and the other numeric columns are read with plain getters. There is no AsOrdered, so
        /// PLINQ may return the lines in a different order from the reader.
        /// </summary>
        private static List<PledgeISINSC> FillPledgeISINSC(DbDataReader vDbDataReader)
        {
            List<PledgeISINSC> mList = null;

            if (vDbDataReader.HasRows == false)
                return null;

            mList = (from DbDataRecord dr in vDbDataReader
                     select new PledgeISINSC
                     {
                         CISINCODE = dr.GetString("CISINCODE"),
                         NQUANTITY = dr.GetNullableDouble("NQUANTITY"),
                         CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                         NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                         NPLEDGEVALUE = dr.GetDouble("NPLEDGEVALUE"),
                         NUNPLEDGEQUANTITY = dr.GetDouble("NUNPLEDGEQUANTITY"),
                         NCONFISCATEQUANTITY = dr.GetDouble("NCONFISCATEQUANTITY"),
                         CLRATE = dr.GetDouble("CLRATE"),
                         CEXCHANGEDID = Convert.ToString(dr.GetInt32("NEXCHNGEID")),
                         NCCID = dr.GetInt32("NCCID"),
                         CUCC = dr.GetString("CUCC"),
                         CSEGMENTCODE = dr.GetString("CSEGMENTCODE"),
                         CCMID = dr.GetString("CCMID"),
                         CTMID = dr.GetString("CTMID"),
                         CIdentifier = dr.GetString("CENTITY")
                     }).AsParallel().ToList();

            return mList;
        }

        /// <summary>
        /// Shared by GetPledgeDetails and GetHoldingDetails, so both queries must return the same
        /// five holding columns. NHOLDINGQTY is nullable, while the closing rate and value are read
        /// with plain getters. Row order is not kept.
        /// </summary>
        public static List<PledgeHoldingSC> FillPledgeHoldingSC(DbDataReader vDbDataReader)
        {
            List<PledgeHoldingSC> mList = null;

            if (vDbDataReader.HasRows == false)
                return null;

            mList = (from DbDataRecord dr in vDbDataReader
                     select new PledgeHoldingSC
                     {
                         CISINCODE = dr.GetString("CISINCODE"),
                         CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                         NHOLDINGQTY = dr.GetNullableDouble("NHOLDINGQTY"),
                         NCLOSINGRATE = dr.GetDouble("NCLOSINGRATE"),
                         NVALUE = dr.GetDouble("NVALUE")
                     }).AsParallel().ToList();

            return mList;
        }

        /// <summary>
        /// Builds the pledge type lookup as pairs of name and code. AsParallel is applied to the
        /// reader and to the result, and neither keeps the reader's order.
        /// </summary>
        public static List<PledgeTypeSC> FillPledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<PledgeTypeSC> mList = null;
            if (vDbDataReader.HasRows == false)
                return null;

            mList = (from DbDataRecord dr in vDbDataReader.AsParallel()
                     select new PledgeTypeSC
                     {
                         CPLEDGETYPE = dr.GetString("CPLEDGETYPE"),
                         CPLEDGECODE = dr.GetString("CPLEDGECODE")
                     }).AsParallel().ToList();
            return mList;
        }

        /// <summary>
        /// Builds the pledge subtype lookup. Each entry also carries CPLEDGECODE, which links it to
        /// an entry from FillPledgeTypeSC.
        /// </summary>
        public static List<PledgeSubTypeSC> FillPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<PledgeSubTypeSC> mList = null;
            if (vDbDataReader.HasRows == false)
                return null;

            mList = (from DbDataRecord dr in vDbDataReader.AsParallel()
                     select new PledgeSubTypeSC
                     {
                         CPLEDGESUBTYPE = dr.GetString("CPLEDGESUBTYPE"),
                         CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                         CPLEDGECODE = dr.GetString("CPLEDGECODE")
                     }).AsParallel().ToList();
            return mList;
        }

        /// <summary>
        /// Builds the details for the external pledgor window from a subset of the columns that
        /// FillPledgeDetailsSC reads. Fields that it never reads, such as the acceptance, receipt,
        /// lock-in, reason and PRF values, keep their default values on the returned object.
        /// </summary>
        private static PledgeDetailsSC FillExternalPledgorDetailsSC(DbDataReader vDbDataReader)
        {
            PledgeDetailsSC oPledgeDetailsSC = null;
            if (vDbDataReader.HasRows == false)
                return null;

            oPledgeDetailsSC = vDbDataReader.Single(dr => new PledgeDetailsSC
            {
                DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                CPLEDGECODE = dr.GetString("CPLEDGECODE"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                DDATEOFPLEDGE = dr.GetDateTime("DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = dr.GetNullableDateTime("DPLEDGEEXPDATE"),
                CAGREEMENTNO = dr.GetString("CAGREEMENTNO"),
                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                NTRANSACTION = dr.GetInt32("NTRANSACTION"),
                CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                CPLEDGETYPE = dr.GetString("CPLEDGETYPE"),
                CPLEDGESUBTYPE = dr.GetString("CPLEDGESUBTYPE"),
                CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                CMAKER = dr.GetString("CMAKER"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CCHECKER = dr.GetString("CCHECKER"),
                CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                CPLARREMARKS = dr.GetString("CPLARREMARKS")
            });

            return oPledgeDetailsSC;
        }
        #endregion
    }
}
