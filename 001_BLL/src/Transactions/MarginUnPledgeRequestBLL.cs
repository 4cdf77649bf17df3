/*
 * Loads and saves margin unpledge data for the user given at construction, and every data-access
 * object created here also receives that user. The read path hands one reader to a callback that,
 * depending on the ICoption value, fills either four lists from consecutive result sets or one
 * help list. It then packs all five slots into a compressed container. The save path rewrites the
 * parameter's file name through UploadFileBLL before the data-access save runs. The static Fill
 * methods each map the current result set of a reader to typed records by column name, and return
 * null, not an empty list, when the set has no rows.
 */
using BelmeRa.DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Transactions;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state besides the current user, so one instance can serve several calls in turn;
    /// each call builds its own data-access object.
    /// </summary>
    public class MarginUnPledgeRequestBLL
    {
        /// <summary>
        /// Set only in the constructor and passed unchanged to every MarginUnPledgeRequestDAL, so
        /// all reads and saves of an instance run as the same user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public MarginUnPledgeRequestBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Returns a compressed ListContainer whose five slots are always present in a fixed order:
        /// unpledge records, pledge types, pledge subtypes, existing pledge details, help rows.
        /// Slots that the chosen option does not fill stay null, and a filled slot can also be null
        /// when its result set was empty.
        /// </summary>
        public ServiceResponse GetMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam)
        {
            ServiceResponse resultSet = null;
            ListContainer vContainer = new ListContainer();
            // Null by default, so a slot this option does not produce reaches the container as
            // null.
            List<MargineUnPledgeSC> mMargineUnPledgeSC = null;
            List<MargineUnPledgeTypeSC> mMargineUnPledgeTypeSC = null;
            List<MargineUnPledgeSubTypeSC> mMargineUnPledgeSubTypeSC = null;
            List<MarginePledgeDetailsSC> mMarginePledgeDetailsSC = null;
            List<MargineUnPledgeHelpSC> mMargineUnPledgeHelpSC = null;
            MarginUnPledgeRequestDAL MarginUnPledgeRequestDALObj = new MarginUnPledgeRequestDAL(CurrUserObj);
            // The lists are assigned inside this callback, so they hold data at the AddCollection
            // step only if the callback has run by the time this call returns.
            MarginUnPledgeRequestDALObj.GetMargineUnPledgeDetails(vMargineUnPledgeParam, delegate (DbDataReader vReader)
            {
                // The option is compared with ==, an exact, case-sensitive match; any value other
                // than these two leaves all five lists null and still returns a container.
                if (vMargineUnPledgeParam.ICoption == "SLUnPledgeLoad")
                {
                    mMargineUnPledgeSC = FillMarginUnPledgeSC(vReader);
                    // Each Fill method must consume its result set before NextResult moves on, and
                    // the four sets must arrive in this order, because each set is matched to a
                    // Fill method by position; a swap would look up columns in the wrong set.
                    vReader.NextResult();
                    mMargineUnPledgeTypeSC = FillMarginUnPledgeTypeSC(vReader);
                    vReader.NextResult();
                    mMargineUnPledgeSubTypeSC = FillMargineUnPledgeSubTypeSC(vReader);
                    vReader.NextResult();
                    mMarginePledgeDetailsSC = FillMarginPledgeDetails(vReader);
                }
                else if (vMargineUnPledgeParam.ICoption == "SLUnPledgeSqlHelp")
                {
                    // Only the first result set is read for the help option.
                    mMargineUnPledgeHelpSC = FillMarginUnRepledgeHelp(vReader);
                }
            });
            // Consumers of the container rely on positions: with the load option the array is
            // [records, types, subtypes, details, null], with the help option [null, null, null,
            // null, help].
            vContainer.AddCollection(new object[] { mMargineUnPledgeSC,
                                                    mMargineUnPledgeTypeSC,
                                                    mMargineUnPledgeSubTypeSC,
                                                    mMarginePledgeDetailsSC,
                                                    mMargineUnPledgeHelpSC});
            // The container is passed by ref, as the Serialize signature requires, and the
            // ServiceResponse it builds is returned as is.
            resultSet = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return resultSet;
        }
        /// <summary>
        /// Returns whatever string the data-access save produces; vUact is forwarded unchanged, and
        /// this method adds no checks of its own.
        /// </summary>
        public string  SaveMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam, string vUact)
        {
            string resultset = string.Empty;
            // Mutates the caller's parameter object: CFilename is replaced by the value
            // GenerateCSVFile returns, so the save below, and the caller afterwards, see that
            // value instead of the original.
            vMargineUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vMargineUnPledgeParam.CFilename);
            MarginUnPledgeRequestDAL MarginUnPledgeRequestDALObj = new MarginUnPledgeRequestDAL(CurrUserObj); 
            resultset = MarginUnPledgeRequestDALObj.SaveMargineUnPledgeDetails(vMargineUnPledgeParam, vUact);
            return resultset;
        }
        /// <summary>
        /// Maps each row to a pledge type with its code. AsParallel runs the projection with PLINQ,
        /// and without AsOrdered PLINQ does not promise that the list keeps the reader's row order.
        /// </summary>
        public static List<MargineUnPledgeTypeSC> FillMarginUnPledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeTypeSC> vMargineUnPledgeTypeSCList = null;
            // HasRows false gives null, so the caller's slot is null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            vMargineUnPledgeTypeSCList = (from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel()
                                          select new MargineUnPledgeTypeSC()
                                          {
                                              CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                              CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
                                          }).AsParallel().ToList();

            return vMargineUnPledgeTypeSCList;
        }
        /// <summary>
        /// Each subtype also carries CPLEDGECODE, which matches the code column of the pledge
        /// types; as in the type reader, PLINQ gives no row-order guarantee here.
        /// </summary>
        public static List<MargineUnPledgeSubTypeSC> FillMargineUnPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSubTypeSC> vMargineUnPledgeTypeSCList = null;
            if (!vDbDataReader.HasRows) return null;
            vMargineUnPledgeTypeSCList = (from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel()
                                          select new MargineUnPledgeSubTypeSC()
                                          {
                                              CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                              CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                                              CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
                                          }).AsParallel().ToList();


            return vMargineUnPledgeTypeSCList;
        }
        /// <summary>
        /// Maps the unpledge records, the first result set of the load option, with a sequential
        /// query, so the list keeps the reader's row order.
        /// </summary>
        public static List<MargineUnPledgeSC> FillMarginUnPledgeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSC> PledgeDtlsSCList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] columnNames = ReaderHelper.GetColumnNames(vDbDataReader);
            PledgeDtlsSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new MargineUnPledgeSC()
                                {
                                    // Each column is looked up by name through ReaderHelper, so
                                    // the result set's column names, not their positions, must
                                    // match these strings.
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
            return PledgeDtlsSCList;
        }
        /// <summary>
        /// Maps owner rows in which two pairs of fields are filled from the same column each.
        /// </summary>
        public static List<MargineUnPledgeBoSC> FillMarginUnRepledgeBoData(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeBoSC> PledgeDtlsSCList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] columnNames = ReaderHelper.GetColumnNames(vDbDataReader);
            PledgeDtlsSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new MargineUnPledgeBoSC()
                                {
                                    // NAVAILABLEQTY and NAVAILABLEQTYCOPY both read NAVAILABLEQTY,
                                    // and NEXISTENTEREDQTY and NENTEREDQTY both read NEXISTQTY; a
                                    // row with 500 available and 200 existing comes out as 500 and
                                    // 500, 200 and 200, so each pair is equal when the list is
                                    // returned.
                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                    NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                    NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                                    NAVAILABLEQTYCOPY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                                    NEXISTENTEREDQTY = ReaderHelper.GetDouble(dr, "NEXISTQTY"),
                                    NENTEREDQTY = ReaderHelper.GetDouble(dr, "NEXISTQTY"),
                                }).ToList();
            return PledgeDtlsSCList;
        }
        /// <summary>
        /// Fills the help list for the SLUnPledgeSqlHelp option; unlike the owner rows it carries
        /// the client name and a single available quantity.
        /// </summary>
        public static List<MargineUnPledgeHelpSC> FillMarginUnRepledgeHelp(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeHelpSC> PledgeDtlsSCList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] columnNames = ReaderHelper.GetColumnNames(vDbDataReader);
            PledgeDtlsSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new MargineUnPledgeHelpSC()
                                {
                                    // NFIRMNUMBER is read as Int32 here, while
                                    // FillMarginPledgeDetails reads the same column name as Int64.
                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                    NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                    NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                                }).ToList();
            return PledgeDtlsSCList;
        }
        /// <summary>
        /// Maps help rows that carry NSERIALNO and the unpledge setup date together with the ISIN
        /// and pledgor fields.
        /// </summary>
        public static List<MargineUnPledgeSrHelpSC> FillMarginUnPledgeSrHelp(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSrHelpSC> PledgeDtlsSCList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] columnNames = ReaderHelper.GetColumnNames(vDbDataReader);
            PledgeDtlsSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new MargineUnPledgeSrHelpSC()
                                {
                                    // CCLIENTNAME is filled from the CPLEDGORBOIDNAME column, not
                                    // from a CCLIENTNAME column, so the result set needs
                                    // CPLEDGORBOIDNAME for the name.
                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                    DUNPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "DUNPLEDGESETUPDATE"),
                                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                                }).ToList();
            return PledgeDtlsSCList;
        }
        /// <summary>
        /// Maps the fourth result set of the load option: existing pledges with their setup, pledge
        /// and expiry dates and the quantity columns NAVAILABLEQTY, nexistqty and nquantity.
        /// </summary>
        public static List<MarginePledgeDetailsSC> FillMarginPledgeDetails(DbDataReader vDbDataReader)
        {
            List<MarginePledgeDetailsSC> PledgeDtlsSCList = null;
            // An empty set returns null and leaves the fourth container slot null, even when the
            // other load lists have rows.
            if (!vDbDataReader.HasRows) return null;
            PledgeDtlsSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new MarginePledgeDetailsSC()
                                {
                                    // Column names are passed exactly as written, including the
                                    // lower-case nexistqty and nquantity, so ReaderHelper receives
                                    // them in that case.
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
            return PledgeDtlsSCList;
        }
    }
}
