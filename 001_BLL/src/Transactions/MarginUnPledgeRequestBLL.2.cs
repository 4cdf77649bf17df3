/*
 * Builds service responses for a margin un-pledge screen. Each read method asks the DAL to run a
 * query and hand back a DbDataReader through a callback, where static Fill methods map the result
 * sets into typed lists. Those lists go into a ListContainer, which BLLCompressor serializes. The
 * save path rewrites the parameter's file name through UploadFileBLL.GenerateCSVFile, then passes
 * the parameter and action to the DAL and returns its string. The only shared state is the user
 * given to the constructor, which every DAL instance here receives. All Fill methods return null,
 * not an empty list, when a result set has no rows, so containers can hold null collections.
 */
#region

using static DAL.DALBase;
using BelmeRa.DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

#endregion

namespace BLL.Transactions
{
    public class MarginUnPledgeRequestBLL
    {
        #region Public Properties

        /// <summary>
        /// User context captured at construction and passed to each MarginUnPledgeRequestDAL this
        /// class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Stores the given user as-is; no null check is made here.
        /// </summary>
        public MarginUnPledgeRequestBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Both branches make the same DAL call with the same parameter; ICoption decides only how
        /// the reader is mapped and which single list goes into the container. An exact match of
        /// "CLIENTISINHELP" gives client/ISIN help rows, and any other value gives serial-number
        /// help rows.
        /// </summary>
        public ServiceResponse GetMarginHelp(MargineUnPledgeParam vMargineUnPledgeParam)
        {
            ServiceResponse vReturn = null;
            ListContainer vListContainer = new ListContainer();
            List<MargineUnPledgeHelpSC> mMargineUnPledgeHelpSC = null;
            List<MargineUnPledgeSrHelpSC> mMargineUnPledgeSrHelpSC = null;

            // String equality here is ordinal and case-sensitive, so "clientisinhelp" or a null
            // ICoption falls to the else branch.
            if(vMargineUnPledgeParam.ICoption == "CLIENTISINHELP")
            {
                new BelmeRa.DAL.Transactions.MarginUnPledgeRequestDAL(CurrUserObj).GetMarginHelp(vMargineUnPledgeParam, delegate (DbDataReader vReader)
                {
                     // The list is set only inside the callback, so if the DAL never invokes it,
                     // the collection added below stays null.
                     mMargineUnPledgeHelpSC = FillMarginUnRepledgeHelp(vReader);
                });
                vListContainer.AddCollection(mMargineUnPledgeHelpSC);
            }
            else
            {
                new BelmeRa.DAL.Transactions.MarginUnPledgeRequestDAL(CurrUserObj).GetMarginHelp(vMargineUnPledgeParam, delegate (DbDataReader vReader)
                {
                    mMargineUnPledgeSrHelpSC = FillMarginUnPledgeSrHelp(vReader);
                });
                vListContainer.AddCollection(mMargineUnPledgeSrHelpSC);
            }
            // The container is passed by ref to the serializer, and the resulting ServiceResponse
            // is returned unchanged.
            vReturn = BLLCompressor.Serialize(ref vListContainer);
            return vReturn;
        }

        /// <summary>
        /// One DAL call serves two options. "SLUnPledgeLoad" reads four result sets in sequence,
        /// and "SLUnPledgeSqlHelp" reads a single help set. Any other option reads nothing, and all
        /// lists stay null.
        /// </summary>
        public ServiceResponse GetMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam)
        {
            ServiceResponse vReturn = null;
            ListContainer vListContainer = new ListContainer();
            List<MargineUnPledgeSC> mMargineUnPledgeSC = null;
            List<MargineUnPledgeTypeSC> mMargineUnPledgeTypeSC = null;
            List<MargineUnPledgeSubTypeSC> mMargineUnPledgeSubTypeSC = null;
            List<MarginePledgeDetailsSC> mMarginePledgeDetailsSC = null;
            List<MargineUnPledgeHelpSC> mMargineUnPledgeHelpSC = null;

            new BelmeRa.DAL.Transactions.MarginUnPledgeRequestDAL(CurrUserObj).GetMargineUnPledgeDetails(vMargineUnPledgeParam, delegate (DbDataReader vReader)
            {
                // The option is tested inside the callback, so the reader's shape must match the
                // option the DAL was given.
                if (vMargineUnPledgeParam.ICoption == "SLUnPledgeLoad")
                {
                    mMargineUnPledgeSC = FillMarginUnPledgeSC(vReader);
                    // NextResult moves the reader to the next result set. The Fill calls must stay
                    // in the same order as the sets the query returns: un-pledge rows, then pledge
                    // types, then subtypes, then pledge details. Reordering them would map rows
                    // with the wrong columns. An empty set yields null but still advances, so the
                    // later sets stay aligned.
                    vReader.NextResult();
                    mMargineUnPledgeTypeSC = FillMarginUnPledgeTypeSC(vReader);
                    vReader.NextResult();
                    mMargineUnPledgeSubTypeSC = FillMargineUnPledgeSubTypeSC(vReader);
                    vReader.NextResult();
                    mMarginePledgeDetailsSC = FillMarginPledgeDetails(vReader);
                }
                else if (vMargineUnPledgeParam.ICoption == "SLUnPledgeSqlHelp")
                {
                    mMargineUnPledgeHelpSC = FillMarginUnRepledgeHelp(vReader);
                }

            });

            // All five lists are added in a fixed order whichever option ran, so a consumer can
            // read them by position. Lists the option did not fill are passed as null.
            vListContainer.AddCollection(mMargineUnPledgeSC, mMargineUnPledgeTypeSC, mMargineUnPledgeSubTypeSC, mMarginePledgeDetailsSC, mMargineUnPledgeHelpSC);

            vReturn = BLLCompressor.Serialize(ref vListContainer);
            return vReturn;
        }
        /// <summary>
        /// Returns whatever string the DAL produces for this save. vUact is forwarded without being
        /// checked.
        /// </summary>
        public string SaveMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam, string vUact)
        {
            string vReturn = string.Empty;
            // This overwrites CFilename on the caller's parameter object, so the caller sees the
            // generated value after the call, and the DAL receives that value rather than the
            // original.
            vMargineUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vMargineUnPledgeParam.CFilename);
            vReturn = new BelmeRa.DAL.Transactions.MarginUnPledgeRequestDAL(CurrUserObj).SaveMargineUnPledgeDetails(vMargineUnPledgeParam, vUact);
            return vReturn;
        }
        #endregion Public Methods

        #region Customer Filling SC

        /// <summary>
        /// Maps pledge-type rows (type and code) from the current result set, or returns null if it
        /// has no rows.
        /// </summary>
        public static List<MargineUnPledgeTypeSC> FillMarginUnPledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeTypeSC> mMargineUnPledgeTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Enumerating the reader advances it row by row. AsOrdered keeps the list in the order
            // the query returned the rows, even though PLINQ is used.
            mMargineUnPledgeTypeSC = (from dr in vDbDataReader.AsParallel().AsOrdered().Cast<DbDataRecord>().AsParallel().AsOrdered() select new MargineUnPledgeTypeSC() {
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
            }).AsParallel().AsOrdered().ToList();
            return mMargineUnPledgeTypeSC;
        }

        /// <summary>
        /// Each subtype carries CPLEDGECODE, which ties it to a parent code in the pledge-type set
        /// read just before it.
        /// </summary>
        public static List<MargineUnPledgeSubTypeSC> FillMargineUnPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSubTypeSC> mMargineUnPledgeSubTypeSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Same ordered PLINQ pattern as the type mapper, so the list order follows the query's
            // row order.
            mMargineUnPledgeSubTypeSC = (from dr in vDbDataReader.AsParallel().AsOrdered().Cast<DbDataRecord>().AsParallel().AsOrdered() select new MargineUnPledgeSubTypeSC()
            {
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
            }).AsParallel().AsOrdered().ToList();
            return mMargineUnPledgeSubTypeSC;
        }

        /// <summary>
        /// Maps full un-pledge rows by column name, reading dates, quantities, sequence numbers and
        /// maker/checker fields from the current result set. The mapping runs sequentially in
        /// reader order.
        /// </summary>
        public static List<MargineUnPledgeSC> FillMarginUnPledgeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSC> mMargineUnPledgeSC = null;
            if (!vDbDataReader.HasRows) return null;

            //Read column name
            string[] _ColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            //Process result
            mMargineUnPledgeSC = (from dr in vDbDataReader.Cast<DbDataRecord>() select new MargineUnPledgeSC() {
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                DUNPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "DUNPLEDGESETUPDATE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGORBOIDNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CUNPLEDGECODE = ReaderHelper.GetString(dr, "CUNPLEDGECODE"),
                CUNPLEDGESUBCODE = ReaderHelper.GetString(dr, "CUNPLEDGESUBCODE"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                NSUBTRANSACTION = ReaderHelper.GetInt16(dr, "NSUBTRANSACTION"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                CCDSLPLEDGECODE = ReaderHelper.GetString(dr, "CCDSLPLEDGECODE"),
                CCDSLPLEDGESUBCODE = ReaderHelper.GetString(dr, "CCDSLPLEDGESUBCODE"),
                cunpledgedfrom = ReaderHelper.GetString(dr, "cunpledgedfrom")
            }).ToList();

            return mMargineUnPledgeSC;
        }

        /// <summary>
        /// Each quantity pair starts equal because two properties read the same column. For
        /// example, a row with NAVAILABLEQTY 500 and NEXISTQTY 200 gives NAVAILABLEQTY and
        /// NAVAILABLEQTYCOPY both 500, and NEXISTENTEREDQTY and NENTEREDQTY both 200.
        /// </summary>
        public static List<MargineUnPledgeBoSC> FillMarginUnRepledgeBoData(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeBoSC> mMargineUnPledgeBoSC = null;
            if (!vDbDataReader.HasRows) return null;

            //Read column name
            string[] _ColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            //Process result
            mMargineUnPledgeBoSC = (from dr in vDbDataReader.Cast<DbDataRecord>() select new MargineUnPledgeBoSC() {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                NAVAILABLEQTYCOPY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                NEXISTENTEREDQTY = ReaderHelper.GetDouble(dr, "NEXISTQTY"),
                NENTEREDQTY = ReaderHelper.GetDouble(dr, "NEXISTQTY")
            }).ToList();

            return mMargineUnPledgeBoSC;
        }

        /// <summary>
        /// Shared by the "CLIENTISINHELP" branch of GetMarginHelp and the "SLUnPledgeSqlHelp"
        /// branch of GetMargineUnPledgeDetails, so both queries must return these eight columns.
        /// </summary>
        public static List<MargineUnPledgeHelpSC> FillMarginUnRepledgeHelp(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeHelpSC> mMargineUnPledgeHelpSC = null;
            if (!vDbDataReader.HasRows) return null;

            //Read column name
            string[] _ColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            //Process result
            mMargineUnPledgeHelpSC = (from dr in vDbDataReader.Cast<DbDataRecord>() select new MargineUnPledgeHelpSC() {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY")
            }).ToList();

            return mMargineUnPledgeHelpSC;
        }

        /// <summary>
        /// Unlike the client help mapper, this one reads CCLIENTNAME from the CPLEDGORBOIDNAME
        /// column and takes NSERIALNO and DUNPLEDGESETUPDATE instead of quantities.
        /// </summary>
        public static List<MargineUnPledgeSrHelpSC> FillMarginUnPledgeSrHelp(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSrHelpSC> mMargineUnPledgeSrHelpSC = null;
            if (!vDbDataReader.HasRows) return null;

            //Read column name
            string[] _ColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            //Process result
            mMargineUnPledgeSrHelpSC = (from dr in vDbDataReader.Cast<DbDataRecord>() select new MargineUnPledgeSrHelpSC() {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                DUNPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "DUNPLEDGESETUPDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME")
            }).ToList();

            return mMargineUnPledgeSrHelpSC;
        }

        /// <summary>
        /// Maps the fourth result set of the load option. NFIRMNUMBER is read with GetInt64 here,
        /// while the other mappers use GetInt32. nexistqty and nquantity are read from lower-case
        /// column names, as written.
        /// </summary>
        public static List<MarginePledgeDetailsSC> FillMarginPledgeDetails(DbDataReader vDbDataReader)
        {
            List<MarginePledgeDetailsSC> mMarginePledgeDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;

            //Process result
            mMarginePledgeDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>() select new MarginePledgeDetailsSC() {
                NFIRMNUMBER = ReaderHelper.GetInt64(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGESETUPDATE"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                nexistqty = ReaderHelper.GetDouble(dr, "nexistqty"),
                nquantity = ReaderHelper.GetDouble(dr, "nquantity"),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO")
            }).ToList();

            return mMarginePledgeDetailsSC;
        }
        #endregion Customer Filling SC
    }
}
