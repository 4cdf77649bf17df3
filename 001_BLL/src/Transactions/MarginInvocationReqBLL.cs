/*
 * Loads margin invocation data through MarginInvocationReqDAL and shapes it for callers. Each Get
 * method creates a DAL bound to the current user and passes it a callback that reads the open data
 * reader with the static Fill helpers. It then packs the resulting lists into a ListContainer and
 * hands that to BLLCompressor.Serialize to build the ServiceResponse. The save path first replaces
 * the uploaded file name with the result of UploadFileBLL.GenerateCSVFile, then passes the
 * parameter object to the DAL. The only shared state is the user context given to the constructor,
 * which every DAL instance receives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model;
using Model.Transactions;
using BelmeRa.DAL.Transactions;
using Model.Authentication;
using DAL;
namespace BLL.Transactions
{
    /// <summary>
    /// Instances hold no state beyond the user context, so the public methods do not depend on
    /// being called in any particular order.
    /// </summary>
    public class MarginInvocationReqBLL
    {
        /// <summary>
        /// A reference of UserSC class to restore the current valid user object.
        /// </summary>
        private UserSC CurrUserObj
        {
            set;
            get;
        }

        /// <summary>
        /// Parameterized constractor.
        /// </summary>
        /// <param name="vCurrUserObj">a valid User Session context.</param>
        public MarginInvocationReqBLL(UserSC vCurrUserObj)
        {
            // Every DAL created by this class receives this context; it is stored as given, with
            // no null check.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Builds a one-collection response from a single result set. If the result set is empty,
        /// the list stays null and null is what gets added to the container.
        /// </summary>
        public ServiceResponse GetMarginInvocationReqHelp(MarginInvocationReqParam vMarginInvocationReqParam)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vList = new ListContainer();
            List<MarginInvocationReqHelpSC> mMarginInvocationReqHelpSC = null;

            MarginInvocationReqDAL vMarginInvocationReqDAL = new MarginInvocationReqDAL(CurrUserObj);

            // The list is only assigned inside the callback, so it holds data only if the DAL
            // invokes the callback; otherwise the initial null is serialized.
            vMarginInvocationReqDAL.GetMarginInvocationReqHelp(vMarginInvocationReqParam, vReader =>
            {
                mMarginInvocationReqHelpSC = FillMarginInvocationReqHelp(vReader);
            });

            vList.AddCollection(mMarginInvocationReqHelpSC);
            vServiceResponse = BLLCompressor.Serialize(ref vList);
            return vServiceResponse;
        }
        /// <summary>
        /// Expects four result sets in a fixed order: request rows, pledge types, pledge subtypes,
        /// then left-grid rows. Each one is read into its own list.
        /// </summary>
        public ServiceResponse GetMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam)
        {

            ServiceResponse vServiceResponse = null;
            ListContainer vList = new ListContainer();

            List<MarginInvocationReqSC> mMarginInvocationReqSC = null;
            List<MarginInvocationReqTypeSC> mMarginInvocationReqTypeSC = null;
            List<MarginInvocationReqSubTypeSC> mMarginInvocationReqSubTypeSC = null;
            List<MarginInvocationReqSC> mForLeftGrid = null;
            MarginInvocationReqDAL vMarginInvocationReqDAL = new MarginInvocationReqDAL(CurrUserObj);

            vMarginInvocationReqDAL.GetMarginInvocationReqDetails(vMarginInvocationReqParam, vReader =>
            {
                mMarginInvocationReqSC = FillMarginInvocationReqSC(vReader);
                // Each Fill call enumerates its result set to the end, so the reader must be
                // advanced before the next Fill. If the query's result sets were reordered, rows
                // would land in the wrong lists or fail on missing columns.
                vReader.NextResult();

                mMarginInvocationReqTypeSC = FillMarginInvocationReqTypeSC(vReader);
                vReader.NextResult();

                mMarginInvocationReqSubTypeSC = FillMarginInvocationReqSubTypeSC(vReader);
                vReader.NextResult();

                mForLeftGrid = FillForLeftGrid(vReader);

            });

            // Lists are added in the same order they were read. Any list from an empty result set
            // is passed as null rather than as an empty list.
            vList.AddCollection(mMarginInvocationReqSC, mMarginInvocationReqTypeSC, mMarginInvocationReqSubTypeSC, mForLeftGrid);
            vServiceResponse = BLLCompressor.Serialize(ref vList);
            return vServiceResponse;
        }
        /// <summary>
        /// Returns whatever string the DAL save call produces, and passes vUact through unchanged.
        /// </summary>
        public string SaveMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam, string vUact)
        {
            string vResult = string.Empty;
            // This overwrites CFilename on the caller's own parameter object. After the call it
            // holds whatever GenerateCSVFile returns, not the original upload name.
            vMarginInvocationReqParam.CFilename = UploadFileBLL.GenerateCSVFile(vMarginInvocationReqParam.CFilename);
            vResult = new MarginInvocationReqDAL(CurrUserObj).SaveMarginInvocationReqDetails(vMarginInvocationReqParam, vUact);
            return vResult;
        }
        #region Custom Method
        /// <summary>
        /// Maps pledge type name and code pairs. It returns null, not an empty list, when the
        /// result set has no rows.
        /// </summary>
        public static List<MarginInvocationReqTypeSC> FillMarginInvocationReqTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqTypeSC> vMarginInvocationReqTypeSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            // Without AsOrdered, PLINQ does not promise to keep the reader's row order, so this
            // list's order may differ from the order in which the query returned rows.
            vMarginInvocationReqTypeSC = vDbDataReader.AsParallel().Cast<DbDataRecord>().Select(dr => new MarginInvocationReqTypeSC
            {
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
            }).AsParallel().ToList();


            return vMarginInvocationReqTypeSC;
        }
        /// <summary>
        /// Each subtype carries CPLEDGECODE, the same column the type set exposes, so subtypes can
        /// be grouped under their pledge type. Row order is not preserved, for the same PLINQ
        /// reason as the type list.
        /// </summary>
        public static List<MarginInvocationReqSubTypeSC> FillMarginInvocationReqSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSubTypeSC> vMarginInvocationReqSubTypeSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            vMarginInvocationReqSubTypeSC = vDbDataReader.AsParallel().Cast<DbDataRecord>().Select(dr => new MarginInvocationReqSubTypeSC
            {
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
            }).AsParallel().ToList();


            return vMarginInvocationReqSubTypeSC;
        }
        /// <summary>
        /// Reads request rows in reader order. The column CPLEDGORBOIDNAME is stored in
        /// CCLIENTNAME, so the property name differs from the column name.
        /// </summary>
        public static List<MarginInvocationReqSC> FillMarginInvocationReqSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSC> vMarginInvocationReqSCList = null;
            if (!vDbDataReader.HasRows)
                return null;
            // These column names are passed only to the TryGetDateTime lookup for DDATEOFRECEIPT.
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // If TryGetDateTime yields new DateTime() for DDATEOFRECEIPT, the field gets
            // DefaultValue.Date. Any other value causes a second read of the same column through
            // GetDateTime.
            vMarginInvocationReqSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginInvocationReqSC
            {
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),                      
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"), 
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"), 
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == new DateTime() ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),      
                CMAKER = ReaderHelper.GetString(dr, "CMAKER")
            }).ToList();
            return vMarginInvocationReqSCList;
        }
        /// <summary>
        /// Reads lookup rows in reader order. Both quantities are read as double, so fractional
        /// values from the database are kept.
        /// </summary>
        public static List<MarginInvocationReqHelpSC> FillMarginInvocationReqHelp(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqHelpSC> vMarginInvocationReqHelpSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            vMarginInvocationReqHelpSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginInvocationReqHelpSC
            {
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
            }).ToList();
            return vMarginInvocationReqHelpSC;
        }
     
        /// <summary>
        /// Builds a single details object from the reader through ReaderHelper.Single. The client
        /// name is read from the column cpledgorboidname. It returns null when there are no rows.
        /// </summary>
        public static MarginInvocationReqDetailsSC FillMarginInvocationReqDetails(DbDataReader vDbDataReader)
        {
            MarginInvocationReqDetailsSC vMarginInvocationReqDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;

            vMarginInvocationReqDetailsSC = ReaderHelper.Single(vDbDataReader, dr => new MarginInvocationReqDetailsSC
            {
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cpledgorboidname"),
                DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGESETUPDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                NMARGINQUANTITY = ReaderHelper.GetDouble(dr, "NMARGINQUANTITY"),
                NMARGINREPLEDGEQTY = ReaderHelper.GetDouble(dr, "NMARGINREPLEDGEQTY")

            });
            return vMarginInvocationReqDetailsSC;
        }
        /// <summary>
        /// Fills the same MarginInvocationReqSC type as FillMarginInvocationReqSC but sets a
        /// different group of properties, mainly sequence numbers and quantities. Consumers
        /// therefore cannot expect both lists to carry the same fields.
        /// </summary>
        public static List<MarginInvocationReqSC> FillForLeftGrid(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSC> vMarginInvocationReqSCList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Sequence numbers are read as Int64 and quantities as double. Rows keep the reader's
            // order because this query runs sequentially rather than through PLINQ.
            vMarginInvocationReqSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginInvocationReqSC
            {
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "NMPSEQUENCENO"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                NMARGINPLEDGEQTY = ReaderHelper.GetDouble(dr, "NMARGINPLEDGEQTY"),
                NPLEDGEAVLQTY = ReaderHelper.GetDouble(dr, "NPLEDGEAVLQTY"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr ,"CAGREEMENTNO"),
                NEXISTQTY = ReaderHelper.GetDouble(dr, "NEXISTQTY")
            }).ToList();
            return vMarginInvocationReqSCList;
        }
        #endregion
    }
}
