/*
 * Loads margin pledge rows for verify and unverify screens and saves the user's decision. On the
 * read path, a data-access object is built with the current user and calls back with a
 * DbDataReader. The rows are mapped into MarginePledgeVerifyUnVerifySC objects, using a column set
 * chosen by the request's window type, and the list is serialised inside a ListContainer as the
 * response. On the save path, the request's file name is first replaced with the value from
 * UploadFileBLL.GenerateCSVFile, and then the request and action code go to the data-access layer.
 * The static mappers share one pattern: null for a reader with no rows, otherwise every record
 * read into a list in one pass.
 */
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model.Transactions;
using BelmeRa.DAL.Transactions;
using System.Data.Common;
using BelmeRa.DAL;
using BelmeRa.Model;

using BelmeRa.Model.Authentication;
using static DAL.DALBase;

using System.Data;
namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the calling user's context, and every data-access object it creates is built from
    /// that same user, so one instance serves one user.
    /// </summary>
    public sealed class MarginePledgeVerifyUnVerifyBLL
    {
        /// <summary>
        /// Set once by the constructor and passed unchanged to each MarginePledgeVerifyUnVerifyDAL
        /// created below.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user supplied here is the one both the read and save paths act for.
        /// </summary>
        public MarginePledgeVerifyUnVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns a serialised ListContainer holding exactly one collection: the mapped row list,
        /// whose fields depend on vMarginePledgeVerifyUnVerifyParam.WindowType. Column choice
        /// happens in FillMarginePledgeVerifyUnVerifySC, so a new window type must be handled there
        /// to get anything other than the default columns.
        /// </summary>
        public ServiceResponse GetMarginePledgeVerifyUnverifyDetails(MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam)
        {
            ServiceResponse response = null;
            ListContainer items = null;
            items = new ListContainer();
            // Starts as an empty list and is replaced only if the data-access call runs the
            // callback below. Without a callback, the response carries an empty list rather than
            // null.
            List<MarginePledgeVerifyUnVerifySC> mMarginePledgeVerifyUnVerifySC = new List<MarginePledgeVerifyUnVerifySC>();
            // A fresh data-access object per call, bound to the user from the constructor.
            MarginePledgeVerifyUnVerifyDAL PledgeVerifyUnVerifyDAL = new MarginePledgeVerifyUnVerifyDAL(CurrUserObj);
            // Mapping runs inside the callback handed to the data-access layer, the only place in
            // this method where the reader is available. The rows therefore have to be turned into
            // objects before the callback returns.
            PledgeVerifyUnVerifyDAL.GetMarginePledgeVerifyUnverifyDetails(vMarginePledgeVerifyUnVerifyParam, reader =>
            {
                // The window type is passed through so the mapper reads the column names matching
                // the query that screen produced.
                mMarginePledgeVerifyUnVerifySC = FillMarginePledgeVerifyUnVerifySC(reader, vMarginePledgeVerifyUnVerifyParam.WindowType);
            });

            // Null here means the reader reported no rows, and the message routine is then called
            // with "No data Found". The empty list left when the callback never ran does not reach
            // this call.
            if (mMarginePledgeVerifyUnVerifySC == null)
                DAL.DALException.SendMessage("No data Found");

            // The list is wrapped in an object array so the container receives it as a single
            // collection entry, even when it is null or empty.
            items.AddCollection(new object[] { mMarginePledgeVerifyUnVerifySC });
            // items is passed by ref, as the Serialize signature requires, and the returned
            // ServiceResponse is what the caller receives.
            response = BLLCompressor.Serialize<ListContainer>(ref items);
            return response;
        }

        /// <summary>
        /// Maps a reader into MarginePledgeVerifyUnVerifySC with one fixed column set, including
        /// firm number, date of pledge, pledge value and transaction number. The string parameter
        /// is not consulted, so the columns do not vary with window type.
        /// </summary>
        private static List<MarginePledgeVerifyUnVerifySC> FillPledgeVerifyUnVerifySC(DbDataReader vDbDataReader, string p)
        {
            string[] mColumns; List<MarginePledgeVerifyUnVerifySC> mMarginePledgeVerifyUnVerifySC = null;
            // An empty result set yields null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            // Column names are read once per result set and handed to the Try getters below. The
            // plain getters take only the record and the field name.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader); 
            // Cast over the reader enumerates its records one by one, and ToList reads them all in
            // a single pass, leaving the reader at the end of this result set.
            mMarginePledgeVerifyUnVerifySC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                              select new MarginePledgeVerifyUnVerifySC
                                              {
                                                  // NFIRMNUMBER, CCHECKER, CINTERNALSLIPNO and
                                                  // NPLEDGESEQUENCENO use the Try getters with the
                                                  // column list, while every other field uses a plain
                                                  // getter. CPLEDGEENAME joins CPLEDGEENAME1,
                                                  // CPLEDGEENAME2 and CNAME with no separator, so
                                                  // parts "AB", "C" and "D" give "ABCD".
                                                  NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, Field.NFIRMNUMBER, mColumns),
                                                  NSERIALNO = ReaderHelper.GetInt64(dr, Field.NSERIALNO),
                                                  NSUBTRANSACTION = ReaderHelper.GetInt64(dr, Field.NSUBTRANSACTION),
                                                  DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, Field.DDATEOFPLEDGE),
                                                  CPLEDGORBOID = ReaderHelper.GetString(dr, Field.CPLEDGORBOID),
                                                  CPLEDGEEBOID = ReaderHelper.GetString(dr, Field.CPLEDGEEBOID),
                                                  CPLEDGETYPE = ReaderHelper.GetString(dr, Field.CPLEDGETYPE),
                                                  CPLEDGESUBTYPE = ReaderHelper.GetString(dr, Field.CPLEDGESUBTYPE),
                                                  CSECURITYTYPE = ReaderHelper.GetString(dr, Field.CSECURITYTYPE),
                                                  DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, Field.DPLEDGEEXPDATE),
                                                  CISINCODE = ReaderHelper.GetString(dr, Field.CISINCODE),
                                                  CAGREEMENTNO = ReaderHelper.GetString(dr, Field.CAGREEMENTNO),
                                                  NQUANTITY = ReaderHelper.GetDouble(dr, Field.NQUANTITY),
                                                  NPLEDGEVALUE = ReaderHelper.GetDouble(dr, Field.NPLEDGEVALUE),
                                                  CCLIENTNAME = ReaderHelper.GetString(dr, Field.CCLIENTNAME),
                                                  NTRANSACTION = ReaderHelper.GetInt32(dr, Field.NTRANSACTION),
                                                  CMAKER = ReaderHelper.GetString(dr, Field.CMAKER),
                                                  CVERIFY = ReaderHelper.GetString(dr, Field.CVERIFY),
                                                  CCHECKER = ReaderHelper.TryGetString(dr, Field.CCHECKER, mColumns),
                                                  CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, Field.CINTERNALSLIPNO, mColumns),
                                                  NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, Field.NPLEDGESEQUENCENO, mColumns),
                                                  CISINSHORTNAME = ReaderHelper.GetString(dr, Field.CISINSHORTNAME),
                                                  NMPSEQUENCENO = ReaderHelper.GetInt64(dr, Field.NMPSEQUENCENO),
                                                  CPLEDGEENAME = ReaderHelper.GetString(dr, Field.CPLEDGEENAME1) + ReaderHelper.GetString(dr, Field.CPLEDGEENAME2) + ReaderHelper.GetString(dr, Field.CNAME),

                                              }).ToList();

            return mMarginePledgeVerifyUnVerifySC;
        }
        /// <summary>
        /// Returns whatever string the data-access save produces, with vUact passed through
        /// untouched.
        /// </summary>
        public string SaveMarginePledgeVerifyUnverifySDetails(MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam, string vUact)
        {
            string ret = string.Empty;
            
            // Overwrites FileName on the caller's own parameter object. The caller therefore sees
            // the generated name after this returns, and the data-access layer saves with the
            // generated name instead of the one supplied.
            vMarginePledgeVerifyUnVerifyParam.FileName = UploadFileBLL.GenerateCSVFile(vMarginePledgeVerifyUnVerifyParam.FileName);
            // Built after the file name is generated, with the same user context as the read path.
            MarginePledgeVerifyUnVerifyDAL ObjDAL = new MarginePledgeVerifyUnVerifyDAL(CurrUserObj);
     
            ret = ObjDAL.SavePledgeVerifyUnverifySDetails(vMarginePledgeVerifyUnVerifyParam, vUact);
            return ret;
        }
        /// <summary>
        /// Picks one of four column layouts by exact, case-sensitive comparison of
        /// vWindowTypeString. Any value not listed, including null or different casing such as
        /// "marginconf-verify", takes the last branch. Returns null when the reader has no rows.
        /// </summary>
        public static List<MarginePledgeVerifyUnVerifySC> FillMarginePledgeVerifyUnVerifySC(DbDataReader vDbDataReader, string vWindowTypeString)
        {
            string[] mColumns;
            List<MarginePledgeVerifyUnVerifySC> MarginePledgeVerifyUnVerifySC = null;
            // Checked before column names are read, so an empty result set never reaches the
            // branches below.
            if (!vDbDataReader.HasRows) return null;
            // Of the four layouts, only the confiscation branch uses this list, for its optional
            // amount column.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Unpledge screens, both the internal and Ext variants, for verify and unverify alike.
            if (vWindowTypeString == "MarginUnPledge-Verify" || vWindowTypeString == "MarginUnPledge-UnVerify" || vWindowTypeString == "ExtMarginUnPledge-Verify" || vWindowTypeString == "ExtMarginUnPledge-UnVerify")
                 
            {
                // DPLEDGESETUPDATE is filled from the "Dunpledgesetupdate" column and
                // NMPSEQUENCENO from "Npledgesequenceno", so this layout expects the unpledge
                // query's column names rather than the Field constants used by the pledge layouts.
                // No pledge value, execution date or expiry date is read here.
                MarginePledgeVerifyUnVerifySC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                                 select new MarginePledgeVerifyUnVerifySC
                                                 {
                                                     // Every layout reads NSERIALNO and NSUBTRANSACTION
                                                     // first as 64-bit values and builds CPLEDGEENAME the
                                                     // same way. Only the set-up date source, the
                                                     // sequence column and the extra fields differ
                                                     // between branches.
                                                     NSERIALNO = ReaderHelper.GetInt64(dr, Field.NSERIALNO),
                                                     NSUBTRANSACTION = ReaderHelper.GetInt64(dr, Field.NSUBTRANSACTION),
                                                     DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "Dunpledgesetupdate"),
                                                     CPLEDGORBOID = ReaderHelper.GetString(dr, Field.CPLEDGORBOID),
                                                     CPLEDGEEBOID = ReaderHelper.GetString(dr, Field.CPLEDGEEBOID),
                                                     CSECURITYTYPE = ReaderHelper.GetString(dr, Field.CSECURITYTYPE),
                                                     CPLEDGETYPE = ReaderHelper.GetString(dr, Field.CPLEDGETYPE),
                                                     CPLEDGESUBTYPE = ReaderHelper.GetString(dr, Field.CPLEDGESUBTYPE),
                                                     CISINCODE = ReaderHelper.GetString(dr, Field.CISINCODE),
                                                     CAGREEMENTNO = ReaderHelper.GetString(dr, Field.CAGREEMENTNO),
                                                     NQUANTITY = ReaderHelper.GetDouble(dr, Field.NQUANTITY),
                                                     CCLIENTNAME = ReaderHelper.GetString(dr, Field.CCLIENTNAME),
                                                     CMAKER = ReaderHelper.GetString(dr, Field.CMAKER),
                                                     CVERIFY = ReaderHelper.GetString(dr, Field.CVERIFY),
                                                     CISINSHORTNAME = ReaderHelper.GetString(dr, Field.CISINSHORTNAME),
                                                     CNAME = ReaderHelper.GetString(dr, Field.CNAME),
                                                     CCHECKER = ReaderHelper.GetString(dr, Field.CCHECKER),
                                                     NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "Npledgesequenceno"),
                                                     CINTERNALSLIPNO = ReaderHelper.GetString(dr, Field.CINTERNALSLIPNO),
                                                     CPLEDGEENAME = ReaderHelper.GetString(dr, Field.CPLEDGEENAME1) + ReaderHelper.GetString(dr, Field.CPLEDGEENAME2) + ReaderHelper.GetString(dr, Field.CNAME),
                                                 }).ToList();

            }
            else if (vWindowTypeString == "MarginConf-Verify" || vWindowTypeString == "MarginConf-UnVerify" || vWindowTypeString == "ExtMarginConf-Verify" || vWindowTypeString == "ExtMarginConf-UnVerify")
                 
            {
                // Same fields as the unpledge branch, except that DPLEDGESETUPDATE comes from
                // "dconfiscatesetupdate" and nconamount is added through TryGetDouble with the
                // column list.
                MarginePledgeVerifyUnVerifySC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                                 select new MarginePledgeVerifyUnVerifySC
                                                 {
                                                     NSERIALNO = ReaderHelper.GetInt64(dr, Field.NSERIALNO),
                                                     NSUBTRANSACTION = ReaderHelper.GetInt64(dr, Field.NSUBTRANSACTION),
                                                     DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "dconfiscatesetupdate"),
                                                     CPLEDGORBOID = ReaderHelper.GetString(dr, Field.CPLEDGORBOID),
                                                     CPLEDGEEBOID = ReaderHelper.GetString(dr, Field.CPLEDGEEBOID),
                                                     CSECURITYTYPE = ReaderHelper.GetString(dr, Field.CSECURITYTYPE),
                                                     CPLEDGETYPE = ReaderHelper.GetString(dr, Field.CPLEDGETYPE),
                                                     CPLEDGESUBTYPE = ReaderHelper.GetString(dr, Field.CPLEDGESUBTYPE),
                                                     CISINCODE = ReaderHelper.GetString(dr, Field.CISINCODE),
                                                     CAGREEMENTNO = ReaderHelper.GetString(dr, Field.CAGREEMENTNO),
                                                     NQUANTITY = ReaderHelper.GetDouble(dr, Field.NQUANTITY),
                                                     CCLIENTNAME = ReaderHelper.GetString(dr, Field.CCLIENTNAME),
                                                     CMAKER = ReaderHelper.GetString(dr, Field.CMAKER),
                                                     CVERIFY = ReaderHelper.GetString(dr, Field.CVERIFY),
                                                     CISINSHORTNAME = ReaderHelper.GetString(dr, Field.CISINSHORTNAME),
                                                     CNAME = ReaderHelper.GetString(dr, Field.CNAME),
                                                     CCHECKER = ReaderHelper.GetString(dr, Field.CCHECKER),
                                                     NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "Npledgesequenceno"),
                                                     CINTERNALSLIPNO = ReaderHelper.GetString(dr, Field.CINTERNALSLIPNO),
                                                     CPLEDGEENAME = ReaderHelper.GetString(dr, Field.CPLEDGEENAME1) + ReaderHelper.GetString(dr, Field.CPLEDGEENAME2) + ReaderHelper.GetString(dr, Field.CNAME),
                                                     nconamount = ReaderHelper.TryGetDouble(dr, Field.NCONAMOUNT, mColumns)
                                                 }).ToList();
            }
            else if (vWindowTypeString == "ExtMarginPledge-Verify" || vWindowTypeString == "ExtMarginPledge-UnVerify")
            {
                // Handles only "ExtMarginPledge-Verify" and "ExtMarginPledge-UnVerify". Reads the
                // set-up, execution and nullable expiry dates, the pledge value, and the exchange,
                // segment and member identifiers, with NMPSEQUENCENO taken from its Field
                // constant.
                MarginePledgeVerifyUnVerifySC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                                 select new MarginePledgeVerifyUnVerifySC
                                                 {
                                                     // No reason code is read in this branch, which is
                                                     // the only difference from the default layout below.
                                                     NSERIALNO = ReaderHelper.GetInt64(dr, Field.NSERIALNO),
                                                     NSUBTRANSACTION = ReaderHelper.GetInt64(dr, Field.NSUBTRANSACTION),
                                                     DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, Field.DPLEDGESETUPDATE),
                                                     DPLEDGEEXECDATE = ReaderHelper.GetDateTime(dr, Field.DPLEDGEEXECDATE),
                                                     DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, Field.DPLEDGEEXPDATE),
                                                     CPLEDGORBOID = ReaderHelper.GetString(dr, Field.CPLEDGORBOID),
                                                     CPLEDGEEBOID = ReaderHelper.GetString(dr, Field.CPLEDGEEBOID),
                                                     CSECURITYTYPE = ReaderHelper.GetString(dr, Field.CSECURITYTYPE),
                                                     CPLEDGETYPE = ReaderHelper.GetString(dr, Field.CPLEDGETYPE),
                                                     CPLEDGESUBTYPE = ReaderHelper.GetString(dr, Field.CPLEDGESUBTYPE),
                                                     CISINCODE = ReaderHelper.GetString(dr, Field.CISINCODE),
                                                     CAGREEMENTNO = ReaderHelper.GetString(dr, Field.CAGREEMENTNO),
                                                     NQUANTITY = ReaderHelper.GetDouble(dr, Field.NQUANTITY),
                                                     NPLEDGEVALUE = ReaderHelper.GetDouble(dr, Field.NPLEDGEVALUE),
                                                     CCLIENTNAME = ReaderHelper.GetString(dr, Field.CCLIENTNAME),
                                                     CMAKER = ReaderHelper.GetString(dr, Field.CMAKER),
                                                     CVERIFY = ReaderHelper.GetString(dr, Field.CVERIFY),
                                                     CISINSHORTNAME = ReaderHelper.GetString(dr, Field.CISINSHORTNAME),
                                                     CUCC = ReaderHelper.GetString(dr, Field.CUCC),
                                                     NEXCHNGEID = ReaderHelper.GetInt32(dr, Field.NEXCHNGEID),
                                                     CSEGMENTCODE = ReaderHelper.GetString(dr, Field.CSEGMENTCODE),
                                                     CSEGMENTDESC = ReaderHelper.GetString(dr, Field.CSEGMENTDESC),
                                                     CCMID = ReaderHelper.GetString(dr, Field.CCMID),
                                                     CTMID = ReaderHelper.GetString(dr, Field.CTMID),
                                                     CNAME = ReaderHelper.GetString(dr, Field.CNAME),
                                                     CCHECKER = ReaderHelper.GetString(dr, Field.CCHECKER),
                                                     NMPSEQUENCENO = ReaderHelper.GetInt64(dr, Field.NMPSEQUENCENO),
                                                     CPLEDGEENAME = ReaderHelper.GetString(dr, Field.CPLEDGEENAME1) + ReaderHelper.GetString(dr, Field.CPLEDGEENAME2) + ReaderHelper.GetString(dr, Field.CNAME),
                                                 }).ToList();

            }
            else
            {
                // Default layout: the same fields as the Ext pledge branch plus CREASONCODE. The
                // query behind any unlisted window type must therefore return a reason code column
                // as well.
                MarginePledgeVerifyUnVerifySC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                                 select new MarginePledgeVerifyUnVerifySC
                                                 {
                                                     // The set-up date here comes from the Field
                                                     // constant, unlike the unpledge and confiscation
                                                     // layouts, which name their own date columns.
                                                     NSERIALNO = ReaderHelper.GetInt64(dr, Field.NSERIALNO),
                                                     NSUBTRANSACTION = ReaderHelper.GetInt64(dr, Field.NSUBTRANSACTION),
                                                     DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, Field.DPLEDGESETUPDATE),
                                                     DPLEDGEEXECDATE = ReaderHelper.GetDateTime(dr, Field.DPLEDGEEXECDATE),
                                                     DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, Field.DPLEDGEEXPDATE),
                                                     CPLEDGORBOID = ReaderHelper.GetString(dr, Field.CPLEDGORBOID),
                                                     CPLEDGEEBOID = ReaderHelper.GetString(dr, Field.CPLEDGEEBOID),
                                                     CSECURITYTYPE = ReaderHelper.GetString(dr, Field.CSECURITYTYPE),
                                                     CPLEDGETYPE = ReaderHelper.GetString(dr, Field.CPLEDGETYPE),
                                                     CPLEDGESUBTYPE = ReaderHelper.GetString(dr, Field.CPLEDGESUBTYPE),
                                                     CISINCODE = ReaderHelper.GetString(dr, Field.CISINCODE),
                                                     CAGREEMENTNO = ReaderHelper.GetString(dr, Field.CAGREEMENTNO),
                                                     NQUANTITY = ReaderHelper.GetDouble(dr, Field.NQUANTITY),
                                                     NPLEDGEVALUE = ReaderHelper.GetDouble(dr, Field.NPLEDGEVALUE),
                                                     CCLIENTNAME = ReaderHelper.GetString(dr, Field.CCLIENTNAME),
                                                     CMAKER = ReaderHelper.GetString(dr, Field.CMAKER),
                                                     CVERIFY = ReaderHelper.GetString(dr, Field.CVERIFY),
                                                     CISINSHORTNAME = ReaderHelper.GetString(dr, Field.CISINSHORTNAME),
                                                     CUCC = ReaderHelper.GetString(dr, Field.CUCC),
                                                     NEXCHNGEID = ReaderHelper.GetInt32(dr, Field.NEXCHNGEID),
                                                     CSEGMENTCODE = ReaderHelper.GetString(dr, Field.CSEGMENTCODE),
                                                     CSEGMENTDESC = ReaderHelper.GetString(dr, Field.CSEGMENTDESC),
                                                     CCMID = ReaderHelper.GetString(dr, Field.CCMID),
                                                     CTMID = ReaderHelper.GetString(dr, Field.CTMID),
                                                     CNAME = ReaderHelper.GetString(dr, Field.CNAME),
                                                     CCHECKER = ReaderHelper.GetString(dr, Field.CCHECKER),
                                                     NMPSEQUENCENO = ReaderHelper.GetInt64(dr, Field.NMPSEQUENCENO),
                                                     CPLEDGEENAME = ReaderHelper.GetString(dr, Field.CPLEDGEENAME1) + ReaderHelper.GetString(dr, Field.CPLEDGEENAME2) + ReaderHelper.GetString(dr, Field.CNAME),
                                                     CREASONCODE = ReaderHelper.GetString(dr, Field.CREASONCODE)
                                                 }).ToList();


            }
                // Null only when HasRows was false; otherwise one object per record, in reader
                // order.
                return MarginePledgeVerifyUnVerifySC;
         }
        /// <summary>
        /// Maps a pending-items result set into a lighter layout: date of pledge, expiry, pledge
        /// value and transaction number, but no checker, sequence or set-up date fields. It takes
        /// no window type and reads no column list, so every field uses a plain getter.
        /// </summary>
        public static List<MarginePledgeVerifyUnVerifySC> FillPendingPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {
            List<MarginePledgeVerifyUnVerifySC> mMarginePledgeVerifyUnVerifySC = null;
            // As in the other mappers, no rows gives null, not an empty list.
            if (!vDbDataReader.HasRows) return null;

            // Reads all records in one pass, with NTRANSACTION read as a 64-bit value here.
            mMarginePledgeVerifyUnVerifySC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                              select new MarginePledgeVerifyUnVerifySC
                                              {
                                                  NSERIALNO = ReaderHelper.GetInt64(dr, Field.NSERIALNO),
                                                  NSUBTRANSACTION = ReaderHelper.GetInt64(dr, Field.NSUBTRANSACTION),
                                                  DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, Field.DDATEOFPLEDGE),
                                                  CPLEDGORBOID = ReaderHelper.GetString(dr, Field.CPLEDGORBOID),
                                                  CPLEDGEEBOID = ReaderHelper.GetString(dr, Field.CPLEDGEEBOID),
                                                  CPLEDGETYPE = ReaderHelper.GetString(dr, Field.CPLEDGETYPE),
                                                  CPLEDGESUBTYPE = ReaderHelper.GetString(dr, Field.CPLEDGESUBTYPE),
                                                  CSECURITYTYPE = ReaderHelper.GetString(dr, Field.CSECURITYTYPE),
                                                  DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, Field.DPLEDGEEXPDATE),
                                                  CISINCODE = ReaderHelper.GetString(dr, Field.CISINCODE),
                                                  CAGREEMENTNO = ReaderHelper.GetString(dr, Field.CAGREEMENTNO),
                                                  NQUANTITY = ReaderHelper.GetDouble(dr, Field.NQUANTITY),
                                                  NPLEDGEVALUE = ReaderHelper.GetDouble(dr, Field.NPLEDGEVALUE),
                                                  CCLIENTNAME = ReaderHelper.GetString(dr, Field.CCLIENTNAME),
                                                  NTRANSACTION = ReaderHelper.GetInt64(dr, Field.NTRANSACTION),
                                                  CMAKER = ReaderHelper.GetString(dr, Field.CMAKER),
                                                  CISINSHORTNAME = ReaderHelper.GetString(dr, Field.CISINSHORTNAME),

                                              }).ToList();

            // Null when the reader had no rows; otherwise the full mapped list.
            return mMarginePledgeVerifyUnVerifySC;
        }
    }
}
