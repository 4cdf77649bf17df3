/*
 * Loads margin pledge, unpledge and confiscation rows awaiting a checker, and saves the checker's
 * verify or unverify decisions. On the read path, the data layer runs the query and hands an open
 * reader to a callback. The callback maps the rows into MarginePledgeVerifyUnVerifySC objects,
 * choosing a column layout by the request's window type, and the list is wrapped in a
 * ListContainer and compressed into a ServiceResponse. On the save path, the request's file name
 * is first replaced by the result of UploadFileBLL.GenerateCSVFile and then passed with the action
 * string to the data layer. Both paths build their data-layer object from the user supplied to the
 * constructor.
 */
using System.Collections.Generic;
using System.Text;
using Model;
using Model.Transactions;
using BelmeRa.DAL.Transactions;
using Model.Authentication;
using DAL;
using DAL.Data;
using System.Data.Common;
using System.Linq;
using DAL.DALBase;
using System.Data;



namespace BLL.Transactions
{
    public sealed class MarginePledgeVerifyUnVerifyBLL
    {
        /// <summary>
        /// The user given to the constructor; every MarginePledgeVerifyUnVerifyDAL this class
        /// creates is built with it.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        /// <param name="vCurrUserObj">Current User</param>
        public MarginePledgeVerifyUnVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the pending rows for the window named in
        /// vMarginePledgeVerifyUnVerifyParam.WindowType as one compressed ListContainer holding a
        /// single collection.
        /// </summary>
        public ServiceResponse GetMarginePledgeVerifyUnverifyDetails(MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam)
        {
            ServiceResponse vServiceResponse = null; ListContainer ListCont = null;
            ListCont = new ListContainer();
            // Starts as an empty list rather than null, so if the data layer never invokes the
            // callback, the null check below does not fire and an empty collection is serialized.
            List<MarginePledgeVerifyUnVerifySC> mMarginePledgeVerifyUnVerifySC = new List<MarginePledgeVerifyUnVerifySC>();
            // The lambda runs inside the data-layer call while the reader is open, and assigns the
            // mapped list to the captured local that the following lines read.
            new MarginePledgeVerifyUnVerifyDAL(CurrUserObj).GetMarginePledgeVerifyUnverifyDetails(vMarginePledgeVerifyUnVerifyParam, (vReader) =>
            {
                mMarginePledgeVerifyUnVerifySC = MarginePledgeVerifyUnVerifyBLL.FillMarginePledgeVerifyUnVerifySC(vReader, vMarginePledgeVerifyUnVerifyParam.WindowType);
            });
            // The list can be null here only when the mapper saw a reader with no rows, since both
            // mappers return null rather than an empty list in that case.
            if (mMarginePledgeVerifyUnVerifySC == null) DALException.SendMessage("No data Found");
            ListCont.AddCollection(mMarginePledgeVerifyUnVerifySC);
            // The container is passed by reference to the compressor, and its result is returned
            // to the caller unchanged.
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref ListCont);
            return vServiceResponse;
        }
        /// <summary>
        /// Maps rows using a single fixed column layout, unlike FillMarginePledgeVerifyUnVerifySC,
        /// which switches layouts by window type. Here NFIRMNUMBER, CCHECKER, CINTERNALSLIPNO and
        /// NPLEDGESEQUENCENO are read through TryGet helpers that consult the column-name array, so
        /// they may be absent from the result set. Every other column is read with a plain getter.
        /// </summary>
        private static List<MarginePledgeVerifyUnVerifySC> FillPledgeVerifyUnVerifySC(DbDataReader vDbDataReader, string p)
        {
            List<MarginePledgeVerifyUnVerifySC> vMarginePledgeVerifyUnVerifySC = null;

            // An empty result gives null, not an empty list, and callers test for null to detect
            // "no data".
            if (!vDbDataReader.HasRows) return null;
            // Column names are read once per result set so that each row's TryGet calls can check
            // for a column without asking the reader again.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Cast<DbDataRecord> walks the reader forward once, and ToList forces every row to be
            // read before the method returns, while the reader is still open. NTRANSACTION is read
            // as Int32 and widened to long here. CPLEDGEENAME joins CPLEDGEENAME1, CPLEDGEENAME2
            // and CNAME with no separator, so "Alpha", "Capital" and "Ltd" become
            // "AlphaCapitalLtd".
            vMarginePledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                                             new MarginePledgeVerifyUnVerifySC
                                             {
                                                 NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                                                 NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                 NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                                                 DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                                                 CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                                 CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                                 CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                                 CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                                 CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                                 DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                                                 CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                 CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                                 NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                 NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                                                 CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                 NTRANSACTION = (long)ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                                                 CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                                 CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                                                 CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
                                                 CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, "CINTERNALSLIPNO", mColumns),
                                                 NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, "NPLEDGESEQUENCENO", mColumns),
                                                 CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                 NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "NMPSEQUENCENO"),
                                                 CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") +
                                                 ReaderHelper.GetString(dr, "CPLEDGEENAME2") + ReaderHelper.GetString(dr, "CNAME")

                                             }).ToList<MarginePledgeVerifyUnVerifySC>();
            return vMarginePledgeVerifyUnVerifySC;
        }

        /// <summary>
        /// Saves a checker decision. vUact is passed straight to the data layer, and the string the
        /// data layer returns is the method's result.
        /// </summary>
        public string SaveMarginePledgeVerifyUnverifySDetails(Model.Transactions.MarginePledgeVerifyUnVerifyParam vMarginePledgeVerifyUnVerifyParam, string vUact)
        {
            string msg = string.Empty;
            // The file name is overwritten with GenerateCSVFile's return value before the
            // data-layer call, because the data layer receives the same parameter object and reads
            // its FileName. Swapping these two lines would pass the original name.
            vMarginePledgeVerifyUnVerifyParam.FileName = UploadFileBLL.GenerateCSVFile(vMarginePledgeVerifyUnVerifyParam.FileName);
            msg = new MarginePledgeVerifyUnVerifyDAL(CurrUserObj).SavePledgeVerifyUnverifySDetails(vMarginePledgeVerifyUnVerifyParam, vUact);
            return msg;
        }

        /// <summary>
        /// Picks one of three column layouts by exact, case-sensitive comparison of the window-type
        /// string. The unpledge pair and the confiscation pair each get their own layout. Any other
        /// value, including null or a differently cased name, falls to the last branch, which
        /// expects the pledge columns such as CUCC, NEXCHNGEID and the segment and member ids.
        /// </summary>
        public static List<MarginePledgeVerifyUnVerifySC> FillMarginePledgeVerifyUnVerifySC(DbDataReader vDbDataReader, string vWindowTypeString)
        {
            List<MarginePledgeVerifyUnVerifySC> vMarginePledgeVerifyUnVerifySC = null;
            // Returns null for an empty result set, which is the value
            // GetMarginePledgeVerifyUnverifyDetails checks for.
            if (!vDbDataReader.HasRows) return null;
            // Only the confiscation branch uses this array, to read NCONAMOUNT when it is present;
            // the other two branches read every column directly.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Both the verify and unverify unpledge windows share this layout, so the same result
            // columns must come back for either direction.
            if (vWindowTypeString == "MarginUnPledge-Verify" || vWindowTypeString == "MarginUnPledge-UnVerify")
            {
                // Unpledge rows store their set-up date from Dunpledgesetupdate in
                // DPLEDGESETUPDATE and their sequence from Npledgesequenceno in NMPSEQUENCENO.
                // Reusing these fields means the pledge-side property names carry unpledge values
                // for this window. No pledge value, execution date or expiry date is read.
                vMarginePledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                                            new MarginePledgeVerifyUnVerifySC
                                            {
                                                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                                                DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "Dunpledgesetupdate"),
                                                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                                CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                                                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                CNAME = ReaderHelper.GetString(dr, "CNAME"),
                                                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                                NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "Npledgesequenceno"),
                                                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                                                CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") + ReaderHelper.GetString(dr, "CPLEDGEENAME2") +
                                                ReaderHelper.GetString(dr, "CNAME")

                                            }).ToList<MarginePledgeVerifyUnVerifySC>();
            }
            else if (vWindowTypeString == "MarginConf-Verify" || vWindowTypeString == "MarginConf-UnVerify")
            {
                // Confiscation rows fill DPLEDGESETUPDATE from dconfiscatesetupdate and
                // NMPSEQUENCENO from Npledgesequenceno, as the unpledge layout does. They add
                // nconamount, read with TryGetDouble, so a result set without NCONAMOUNT still
                // maps.
                vMarginePledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                                            new MarginePledgeVerifyUnVerifySC
                                            {
                                                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                                                DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "dconfiscatesetupdate"),
                                                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                                CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                                                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                CNAME = ReaderHelper.GetString(dr, "CNAME"),
                                                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                                NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "Npledgesequenceno"),
                                                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                                                CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") + ReaderHelper.GetString(dr, "CPLEDGEENAME2") +
                                                ReaderHelper.GetString(dr, "CNAME"),
                                                nconamount = ReaderHelper.TryGetDouble(dr, "NCONAMOUNT", mColumns)

                                            }).ToList<MarginePledgeVerifyUnVerifySC>();
            }
            else
            {
                // This fallback layout handles pledge windows. It reads execution date, nullable
                // expiry date, pledge value and the exchange, segment and member columns, and it
                // takes NMPSEQUENCENO from its own column rather than from Npledgesequenceno.
                // Every column is read with a plain getter, so each must exist in the result set.
                vMarginePledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                                             new MarginePledgeVerifyUnVerifySC
                                             {
                                                 NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                 NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                                                 DPLEDGESETUPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGESETUPDATE"),
                                                 DPLEDGEEXECDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXECDATE"),
                                                 DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                                                 CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                                 CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                                 CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                                 CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                                 CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                                 CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                 CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                                 NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                 NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                                                 CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                 CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                                 CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                                                 CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                 CUCC = ReaderHelper.GetString(dr, "CUCC"),
                                                 NEXCHNGEID = ReaderHelper.GetInt32(dr, "NEXCHNGEID"),
                                                 CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                                                 CSEGMENTDESC = ReaderHelper.GetString(dr, "CSEGMENTDESC"),
                                                 CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                                 CTMID = ReaderHelper.GetString(dr, "CTMID"),
                                                 CNAME = ReaderHelper.GetString(dr, "CNAME"),
                                                 CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                                 NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "NMPSEQUENCENO"),
                                                 CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") +
                                                 ReaderHelper.GetString(dr, "CPLEDGEENAME2") + ReaderHelper.GetString(dr, "CNAME")

                                             }).ToList<MarginePledgeVerifyUnVerifySC>();
            }
            // Non-null only when the reader had rows, and because ToList has already run, the list
            // is fully materialized.
            return vMarginePledgeVerifyUnVerifySC;
        }
        /// <summary>
        /// Maps pending pledge rows with one fixed layout and needs no column-name array, because
        /// every column is read with a plain getter and so must be present. NTRANSACTION is read as
        /// Int64 here, while the private mapper above reads it as Int32. This layout reads no
        /// verify flag, checker, sequence numbers or pledgee name, so those properties keep their
        /// defaults.
        /// </summary>
        public static List<MarginePledgeVerifyUnVerifySC> FillPendingPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {
            List<MarginePledgeVerifyUnVerifySC> vMarginePledgeVerifyUnVerifySC = null;
            // As in the other mappers, no rows gives null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            vMarginePledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                                             new MarginePledgeVerifyUnVerifySC
                                             {
                                                 NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                 NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                                                 DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                                                 CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                                 CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                                 CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                                 CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                                 CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                                 DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                                                 CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                 CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                                 NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                 NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                                                 CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                 NTRANSACTION = ReaderHelper.GetInt64(dr, "NTRANSACTION"),
                                                 CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                                 CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                             }).ToList<MarginePledgeVerifyUnVerifySC>();
            return vMarginePledgeVerifyUnVerifySC;
        }
    }

}
