/*
 * Loads and saves margin re-pledge data through MargineRePledgeDAL. GetMargineRePledgeDetails
 * hands the DAL a callback over a DbDataReader, and the ICoption value decides which Fill methods
 * read the reader's result sets. Their lists go into a ListContainer at fixed positions, and that
 * container is serialized into the ServiceResponse. SaveMarginRePledgeDetails first replaces the
 * parameter's file name with the result of UploadFileBLL.GenerateCSVFile and then passes the
 * parameter to the DAL. Each Fill method maps rows to model objects by column name and returns
 * null when the reader has no rows.
 */
using static DAL.DALBase;
using BelmeRa.DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Transactions
{
    /// <summary>
    /// Sealed business-layer class: it holds the current user and creates a new MargineRePledgeDAL
    /// for each call rather than keeping one.
    /// </summary>
    public sealed class MargineRePledgeBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to every MargineRePledgeDAL created here, so each
        /// query and save runs as this user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public MargineRePledgeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Derived Methods

        /// <summary>
        /// Runs one DAL query and fills only the lists that the ICoption mode needs; every other
        /// slot in the returned container stays null.
        /// </summary>
        public ServiceResponse GetMargineRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam)
        {
            ServiceResponse mMargineRePledgeObj = null;
            ListContainer mListContainer = new ListContainer();
            // These locals start as null and are set only inside the callback, so an ICoption that
            // matches no branch returns a container of six nulls.
            List<MargineRePledgeSC> mMargineRePledgeSC = null;
            List<MarginePledgeTypeSC> mMarginePledgeTypeSC = null;
            List<MarginePledgeSubTypeSC> mMarginePledgeSubTypeSC = null;
            List<MargineRePledgeHelpSC> mMargineRePledgeHelpSC = null;
            List<MarginePledgeSRNOHelpSC> mMarginePledgeSRNOHelpSC = null;
            MargineRePledgeDetailsSC mMargineRePledgeDetailsSC = null;
            MargineRePledgeDAL mMargineRePledgeDAL = new MargineRePledgeDAL(CurrUserObj);
            // The lambda writes the outer locals, so the reads must be done by the time the DAL
            // call returns, because the container is built right after it.
            mMargineRePledgeDAL.GetMargineRePledgeDetails(vMargineRePledgeParam, vReader =>
            {
                // The load mode expects four result sets in this fixed order: re-pledge rows,
                // pledge types, pledge sub-types and the single detail record; changing the order
                // of the Fill calls would map columns from the wrong result set.
                if (vMargineRePledgeParam.ICoption == "SLMRPledgeLoad")
                {
                    mMargineRePledgeSC = FillMarginRePledgeSC(vReader);
                    // Moves the reader to the next result set before the next Fill method reads
                    // it.
                    vReader.NextResult();
                    mMarginePledgeTypeSC = FillMargineRePledgeTypeSC(vReader);
                    vReader.NextResult();
                    mMarginePledgeSubTypeSC = FillMargineRePledgeSubTypeSC(vReader);
                    vReader.NextResult();
                    mMargineRePledgeDetailsSC = FillMarginRePledgeDetails(vReader);
                }
                else if (vMargineRePledgeParam.ICoption == "SLMRPledgeSqlHelp")
                {
                    // The SQL help mode reads a single result set, and only into the help list.
                    mMargineRePledgeHelpSC = FillMarginRepledgeHelp(vReader);
                }
                else if (vMargineRePledgeParam.ICoption == "SLMRPledgeSRNoHelp")
                {
                    // The serial-number help mode also reads a single result set, into the SRNO
                    // help list only.
                    mMarginePledgeSRNOHelpSC = FillMarginRepledgeSrnoHelp(vReader);
                }
            }
            );

            // The position of each object in this array is its identity in the container: 0
            // re-pledge rows, 1 types, 2 sub-types, 3 help, 4 detail, 5 SRNO help. This is not the
            // order they are read in; for example the SRNO help mode fills only slot 5.
            mListContainer.AddCollection(new object[] { mMargineRePledgeSC, mMarginePledgeTypeSC, mMarginePledgeSubTypeSC, mMargineRePledgeHelpSC, mMargineRePledgeDetailsSC, mMarginePledgeSRNOHelpSC });
            // The container is passed by ref to the compressor, and its result is what the method
            // returns.
            mMargineRePledgeObj = BLLCompressor.Serialize(ref mListContainer);
            return mMargineRePledgeObj;
        }

        /// <summary>
        /// Returns whatever string the DAL save returns; vUact is passed on unchanged.
        /// </summary>
        public string SaveMarginRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam, string vUact)
        {
            string vReturn = string.Empty;
            // This changes the caller's parameter object: CFilename now holds the value from
            // GenerateCSVFile, and that is the value the DAL saves.
            vMargineRePledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vMargineRePledgeParam.CFilename);
            MargineRePledgeDAL mMargineRePledgeDAL = new MargineRePledgeDAL(CurrUserObj);
            vReturn = mMargineRePledgeDAL.SaveMargineRePledgeDetails(vMargineRePledgeParam, vUact);
            return vReturn;
        }

        #endregion Derived Methods

        #region Fill

        /// <summary>
        /// Returns null rather than an empty list when there are no rows. The query runs through
        /// PLINQ without AsOrdered, so the list order need not match the reader's row order.
        /// </summary>
        public static List<MarginePledgeTypeSC> FillMargineRePledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginePledgeTypeSC> mMargineRePledgeTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            mMargineRePledgeTypeSC = (vDbDataReader
                .Cast<DbDataRecord>()
                .AsParallel()
                .Select(dr => new MarginePledgeTypeSC
                {
                    CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                }
                )).AsParallel()
                .ToList();
            return mMargineRePledgeTypeSC;
        }

        /// <summary>
        /// Each sub-type also carries CPLEDGECODE, which ties it to a type code from the previous
        /// result set. Like the type list, it is built in parallel with no ordering guarantee.
        /// </summary>
        public static List<MarginePledgeSubTypeSC> FillMargineRePledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginePledgeSubTypeSC> mMargineRePledgeSubTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            mMargineRePledgeSubTypeSC = (vDbDataReader
                .Cast<DbDataRecord>()
                .AsParallel()
                .Select(dr => new MarginePledgeSubTypeSC
                {
                    CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
                }
                )).AsParallel()
                .ToList();
            return mMargineRePledgeSubTypeSC;
        }

        /// <summary>
        /// Builds the main re-pledge rows in reader order, with no parallel query. Some properties
        /// are filled from columns with different names: CCLIENTNAME from CPLEDGORBOIDNAME,
        /// NUNPLEDGESUBTRANSACTION from NSUBTRANSACTION and CEXCHNGEID from CEXCHANGEID.
        /// </summary>
        public static List<MargineRePledgeSC> FillMarginRePledgeSC(DbDataReader vDbDataReader)
        {
            string[] vColumns;
            List<MargineRePledgeSC> mMargineRePledgeSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The column names are needed so DDATEOFRECEIPT can be read through TryGetDateTime,
            // which takes the column list. All the other columns are read directly by name.
            vColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // NQUANTITYTOUNPLEDGE, NUNPLEDGEQUANTITY and NOLDQUANTITY all come from the
            // NUNPLEDGEQUANTITY column, so each row starts with the three set to the same value,
            // for example 100, 100 and 100. A DTRANSACTIONDATE or DDATEOFRECEIPT that reads as
            // DateTime.MinValue is replaced by DefaultValue.Date.
            mMargineRePledgeSC = (vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new MargineRePledgeSC
                {
                    NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "NMPSEQUENCENO"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITYTOUNPLEDGE = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                    NUNPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                    NOLDQUANTITY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                    NUNPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NUNPLEDGEVALUE"),
                    NPLEDGEQTY = ReaderHelper.GetDouble(dr, "NPLEDGEQTY"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                    DUnPledgeDate = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE") == DateTime.MinValue ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                    DPLEDGEEXECDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXECDATE"),
                    DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    NUNPLEDGESUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", vColumns) == DateTime.MinValue ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    CFEESCODE = ReaderHelper.GetString(dr, "CFEESCODE"),
                    CUCC = ReaderHelper.GetString(dr, "CUCC"),
                    NCCID = ReaderHelper.GetInt32(dr, "NCCID"),
                    CTMID = ReaderHelper.GetString(dr, "CTMID"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CEXCHNGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                    CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                    cpledgeename = ReaderHelper.GetString(dr, "cpledgeename"),
                    CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG")
                }
                ))
                .ToList();
            return mMargineRePledgeSC;
        }

        /// <summary>
        /// Maps the SQL help result set. The pledge and expiry dates use GetNullableDateTime, so
        /// they can stay null here, while the SRNO help and detail mappings read dates as
        /// non-nullable values. Navailableqty comes from the column named availableqty.
        /// </summary>
        public static List<MargineRePledgeHelpSC> FillMarginRepledgeHelp(DbDataReader vDbDataReader)
        {
            List<MargineRePledgeHelpSC> mMarginRepledgeHelpSC;
            if (!vDbDataReader.HasRows) return null;
            string[] vColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mMarginRepledgeHelpSC = (vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new MargineRePledgeHelpSC
                {
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    Navailableqty = ReaderHelper.GetDouble(dr, "availableqty"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                    DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                }
                )).ToList();
            return mMarginRepledgeHelpSC;
        }

        /// <summary>
        /// Maps the serial-number help rows, which show each serial with its pledgor, quantity,
        /// NMPSEQUENCENO and dpledgesetupdate. Like the other Fill methods, it returns null when
        /// there are no rows.
        /// </summary>
        public static List<MarginePledgeSRNOHelpSC> FillMarginRepledgeSrnoHelp(DbDataReader vDbDataReader)
        {
            List<MarginePledgeSRNOHelpSC> mMarginRepledgeHelpSC;
            if (!vDbDataReader.HasRows) return null;
            string[] vColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mMarginRepledgeHelpSC = (vDbDataReader
                .Cast<DbDataRecord>()
                .Select(dr => new MarginePledgeSRNOHelpSC
                {
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGORBOIDNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                    NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "NMPSEQUENCENO"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    dpledgesetupdate = ReaderHelper.GetDateTime(dr, "dpledgesetupdate"),
                }
                )).ToList();
            return mMarginRepledgeHelpSC;
        }

        /// <summary>
        /// Builds one detail object rather than a list, by giving ReaderHelper.Single a mapping
        /// lambda. Column names are mixed case, such as nserialno, cpledgorboidname and
        /// nmargiprfno. CCLIENTNAME comes from cpledgorboidname, and CEXCHNGEID comes from
        /// CEXCHANGEID.
        /// </summary>
        public static MargineRePledgeDetailsSC FillMarginRePledgeDetails(DbDataReader vDbDataReader)
        {
            MargineRePledgeDetailsSC mMarginRepledgeSC = null;
            // With no rows the load mode puts null in container slot 4, just as the list Fill
            // methods do for their slots.
            if (!vDbDataReader.HasRows) return null;
            mMarginRepledgeSC = (ReaderHelper.Single(vDbDataReader,
                d => new MargineRePledgeDetailsSC
                {
                    NSERIALNO = ReaderHelper.GetInt64(d, "nserialno"),
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt64(d, "NPLEDGESEQUENCENO"),
                    CPLEDGORBOID = ReaderHelper.GetString(d, "CPLEDGORBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(d, "cpledgorboidname"),
                    CPLEDGEEBOID = ReaderHelper.GetString(d, "CPLEDGEEBOID"),
                    DDATEOFPLEDGE = ReaderHelper.GetDateTime(d, "DDATEOFPLEDGE"),
                    DPLEDGEEXPDATE = ReaderHelper.GetDateTime(d, "DPLEDGEEXPDATE"),
                    CISINCODE = ReaderHelper.GetString(d, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(d, "CISINSHORTNAME"),
                    CSECURITYTYPE = ReaderHelper.GetString(d, "CSECURITYTYPE"),
                    CAGREEMENTNO = ReaderHelper.GetString(d, "CAGREEMENTNO"),
                    NAVAILABLEQTY = ReaderHelper.GetDouble(d, "NAVAILABLEQTY"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(d, "NPLEDGEVALUE"),
                    DPLEDGEEXECDATE = ReaderHelper.GetDateTime(d, "DPLEDGEEXECDATE"),
                    CPLEDGEDESC = ReaderHelper.GetString(d, "CPLEDGEDESC"),
                    NDPID = ReaderHelper.GetInt64(d, "NDPID"),
                    CREMARKS = ReaderHelper.GetString(d, "CREMARKS"),
                    CPLEDGECODE = ReaderHelper.GetString(d, "CPLEDGECODE"),
                    NCCID = ReaderHelper.GetInt32(d, "NCCID"),
                    CUCC = ReaderHelper.GetString(d, "CUCC"),
                    CTMID = ReaderHelper.GetString(d, "CTMID"),
                    CCMID = ReaderHelper.GetString(d, "CCMID"),
                    CENTITY = ReaderHelper.GetString(d, "CENTITY"),
                    NPLEDGEQTY = ReaderHelper.GetDouble(d, "NPLEDGEQTY"),
                    CSEGMENTCODE = ReaderHelper.GetString(d, "CSEGMENTCODE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(d, "CPLEDGESUBCODE"),
                    CINTERNALSLIPNO = ReaderHelper.GetString(d, "CINTERNALSLIPNO"),
                    CEXCHNGEID = ReaderHelper.GetString(d, "CEXCHANGEID"),
                    nmargiprfno = ReaderHelper.GetInt64(d, "nmargiprfno"),
                    nclosingrate = ReaderHelper.GetDouble(d, "nclosingrate"),
                    CREASONCODE = ReaderHelper.GetString(d, "CREASONCODE"),
                    CREASONDESC = ReaderHelper.GetString(d, "CREASONDESC"),
                }
                ));
            return mMarginRepledgeSC;
        }

        #endregion Fill
    }
}
