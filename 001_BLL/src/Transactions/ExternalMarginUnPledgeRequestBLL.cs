/*
 * Business-layer service for external margin unpledge requests, turning data-access result sets
 * into typed lists for the caller. The read methods pass a reader callback to a DAL object and map
 * each result set with one of the static Fill methods. They pack the lists into a ListContainer
 * and serialize it through BLLCompressor into a ServiceResponse. The save path rewrites the
 * request's file name through UploadFileBLL.GenerateCSVFile and then hands the request to the DAL.
 * Each DAL object is built with the user given to the constructor, and every Fill method returns
 * null, not an empty list, when its result set has no rows.
 */
using static DAL.DALBase;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using BelmeRa.DAL.Transactions;

namespace BLL.Transactions
{
    public class ExternalMarginUnPledgeRequestBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to every DAL instance this class creates, so all
        /// queries and saves run under that user.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public ExternalMarginUnPledgeRequestBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Picks the mapper by an exact, case-sensitive match on ICoption. "EXTERNALCLIENTISINHELP"
        /// yields MargineUnPledgeHelpSC rows, and any other value, null included, yields
        /// MargineUnPledgeSrHelpSC rows. Only one collection is ever added to the container.
        /// </summary>
        public ServiceResponse GetMarginHelp(MargineUnPledgeParam vMargineUnPledgeParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<MargineUnPledgeHelpSC> mMargineUnPledgeHelpSC = null;
            List<MargineUnPledgeSrHelpSC> mMargineUnPledgeSrHelpSC = null;
            if (vMargineUnPledgeParam.ICoption == "EXTERNALCLIENTISINHELP")
            {
                // This branch and the next use MarginUnPledgeRequestDAL, while the detail and save
                // methods use ExternalMarginUnPledgeRequestDAL.
                new MarginUnPledgeRequestDAL(CurrUserObj).GetMarginHelp(vMargineUnPledgeParam, par_Reader =>
                {
                    mMargineUnPledgeHelpSC = FillExtMarginUnRepledgeHelp(par_Reader);
                });
                // The list is assigned only inside the callback, so it is added after the DAL call
                // returns; it stays null if the callback did not run or the reader had no rows.
                mListContainer.AddCollection(mMargineUnPledgeHelpSC);
            }
            else
            {
                new MarginUnPledgeRequestDAL(CurrUserObj).GetMarginHelp(vMargineUnPledgeParam, par_Reader =>
                {
                    mMargineUnPledgeSrHelpSC = FillExtMarginUnPledgeSrHelp(par_Reader);
                });
                mListContainer.AddCollection(mMargineUnPledgeSrHelpSC);
            }
            // The container is passed by ref to the serializer, and the resulting ServiceResponse
            // is returned as is.
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// For "SLUnPledgeLoad" it reads four consecutive result sets, and for "SLUnPledgeSqlHelp"
        /// it reads one help set. Any other option leaves all five lists null, but the container is
        /// still serialized.
        /// </summary>
        public ServiceResponse GetExternalMarginUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<MargineUnPledgeSC> mMargineUnPledgeSC = null;
            List<MargineUnPledgeTypeSC> mMargineUnPledgeTypeSC = null;
            List<MargineUnPledgeSubTypeSC> mMargineUnPledgeSubTypeSC = null;
            List<MarginePledgeDetailsSC> mMarginePledgeDetailsSC = null;
            List<MargineUnPledgeHelpSC> mMargineUnPledgeHelpSC = null;

            new ExternalMarginUnPledgeRequestDAL(CurrUserObj).GetExternalMargineUnPledgeDetails(vMargineUnPledgeParam, par_Reader =>
            {
                if (vMargineUnPledgeParam.ICoption == "SLUnPledgeLoad")
                {
                    mMargineUnPledgeSC = FillExtMarginUnPledgeSC(par_Reader);
                    // NextResult moves to the next result set, so the fill calls must follow the
                    // order the query returns them: unpledge rows, pledge types, subtypes, then
                    // pledge details. A set with no rows still yields null here, and the reader
                    // still advances past it.
                    par_Reader.NextResult();
                    mMargineUnPledgeTypeSC = FillExtMarginUnPledgeTypeSC(par_Reader);
                    par_Reader.NextResult();
                    mMargineUnPledgeSubTypeSC = FillExtMargineUnPledgeSubTypeSC(par_Reader);
                    par_Reader.NextResult();
                    mMarginePledgeDetailsSC = FillExtMarginPledgeDetails(par_Reader);
                }
                else if (vMargineUnPledgeParam.ICoption == "SLUnPledgeSqlHelp")
                {
                    mMargineUnPledgeHelpSC = FillExtMarginUnRepledgeHelp(par_Reader);
                }

            });
            // All five lists are always added in this fixed order, nulls included, so each
            // collection keeps its position in the container. For example, with
            // "SLUnPledgeSqlHelp" the first four entries are null and only the fifth holds data.
            mListContainer.AddCollection(mMargineUnPledgeSC, mMargineUnPledgeTypeSC, mMargineUnPledgeSubTypeSC, mMarginePledgeDetailsSC, mMargineUnPledgeHelpSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// The caller's parameter object is changed: CFilename is replaced by the value
        /// GenerateCSVFile returns before the save runs. vUact is passed through unchanged, and the
        /// DAL's string result is returned without checks.
        /// </summary>
        public string SaveExternalMargineUnPledgeDetails(MargineUnPledgeParam vExternalMargineUnPledgeParam, string vUact)
        {
            string mResult = string.Empty;
            vExternalMargineUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vExternalMargineUnPledgeParam.CFilename);
            mResult = new ExternalMarginUnPledgeRequestDAL(CurrUserObj).SaveExternalMargineUnPledgeDetails(vExternalMargineUnPledgeParam, vUact);
            return mResult;
        }

        /// <summary>
        /// Maps pledge type rows. It returns null for an empty reader, so callers must handle null
        /// rather than an empty list. AsOrdered keeps the output in reader order even though the
        /// query is run through PLINQ.
        /// </summary>
        public static List<MargineUnPledgeTypeSC> FillExtMarginUnPledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeTypeSC> mMargineUnPledgeTypeSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            mMargineUnPledgeTypeSC = vDbDataReader.AsParallel().AsOrdered().Cast<DbDataRecord>().Select(dr => new MargineUnPledgeTypeSC()
            {
                CPLEDGETYPE = dr.GetString("CPLEDGETYPE"),
                CPLEDGECODE = dr.GetString("CPLEDGECODE")
            }).AsParallel().AsOrdered().ToList();
            return mMargineUnPledgeTypeSC;
        }

        /// <summary>
        /// Maps subtype rows, each carrying its CPLEDGECODE so it can be matched to a row from the
        /// type list. It has the same null-on-empty and order-keeping behaviour as the type mapper.
        /// </summary>
        public static List<MargineUnPledgeSubTypeSC> FillExtMargineUnPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSubTypeSC> mMargineUnPledgeSubTypeSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            mMargineUnPledgeSubTypeSC = vDbDataReader.AsParallel().AsOrdered().Cast<DbDataRecord>().Select(dr => new MargineUnPledgeSubTypeSC()
            {
                CPLEDGESUBTYPE = dr.GetString("CPLEDGESUBTYPE"),
                CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                CPLEDGECODE = dr.GetString("CPLEDGECODE")
            }).AsParallel().AsOrdered().ToList();
            return mMargineUnPledgeSubTypeSC;
        }

        /// <summary>
        /// Maps the main unpledge rows in reader order. Column types must match the typed getters:
        /// NSUBTRANSACTION is read as Int16, NSERIALNO and NPLEDGESEQUENCENO as Int64, NQUANTITY
        /// and NPLEDGEVALUE as double, and the two D-prefixed columns as DateTime.
        /// </summary>
        public static List<MargineUnPledgeSC> FillExtMarginUnPledgeSC(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSC> mMargineUnPledgeSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            string[] mColNames = new string[] { };
            mColNames = vDbDataReader.GetColumnNames();
            mMargineUnPledgeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MargineUnPledgeSC()
            {
                NSERIALNO = dr.GetInt64("NSERIALNO"),
                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                DUNPLEDGESETUPDATE = dr.GetDateTime("DUNPLEDGESETUPDATE"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CPLEDGORBOIDNAME = dr.GetString("CPLEDGORBOIDNAME"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                CUNPLEDGECODE = dr.GetString("CUNPLEDGECODE"),
                CUNPLEDGESUBCODE = dr.GetString("CUNPLEDGESUBCODE"),
                NQUANTITY = dr.GetDouble("NQUANTITY"),
                NPLEDGEVALUE = dr.GetDouble("NPLEDGEVALUE"),
                CAGREEMENTNO = dr.GetString("CAGREEMENTNO"),
                CMAKER = dr.GetString("CMAKER"),
                CCHECKER = dr.GetString("CCHECKER"),
                NSUBTRANSACTION = dr.GetInt16("NSUBTRANSACTION"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                CREMARKS = dr.GetString("CREMARKS"),
                DDATEOFRECEIPT = dr.GetDateTime("DDATEOFRECEIPT"),
                CCDSLPLEDGECODE = dr.GetString("CCDSLPLEDGECODE"),
                CCDSLPLEDGESUBCODE = dr.GetString("CCDSLPLEDGESUBCODE"),
                cunpledgedfrom = dr.GetString("cunpledgedfrom")
            }).ToList();
            return mMargineUnPledgeSC;
        }

        /// <summary>
        /// Maps beneficial-owner rows where two pairs of properties come from one column each.
        /// NAVAILABLEQTY and NAVAILABLEQTYCOPY both read NAVAILABLEQTY, and NEXISTENTEREDQTY and
        /// NENTEREDQTY both read NEXISTQTY, so each pair starts out equal. A row with NEXISTQTY 5
        /// gives 5 in both entered fields.
        /// </summary>
        public static List<MargineUnPledgeBoSC> FillMarginUnRepledgeBoData(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeBoSC> mMargineUnPledgeBoSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            string[] mColNames = new string[] { };
            mColNames = vDbDataReader.GetColumnNames();
            mMargineUnPledgeBoSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MargineUnPledgeBoSC()
            {
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NQUANTITY = dr.GetDouble("NQUANTITY"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                NAVAILABLEQTY = dr.GetDouble("NAVAILABLEQTY"),
                NAVAILABLEQTYCOPY = dr.GetDouble("NAVAILABLEQTY"),
                NEXISTENTEREDQTY = dr.GetDouble("NEXISTQTY"),
                NENTEREDQTY = dr.GetDouble("NEXISTQTY")
            }).ToList();
            return mMargineUnPledgeBoSC;
        }

        /// <summary>
        /// Shared by GetMarginHelp for the client-ISIN help and by the "SLUnPledgeSqlHelp" branch
        /// of the detail load. NFIRMNUMBER is read as Int32, unlike the Int64 used in
        /// FillExtMarginPledgeDetails.
        /// </summary>
        public static List<MargineUnPledgeHelpSC> FillExtMarginUnRepledgeHelp(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeHelpSC> mMargineUnPledgeHelpSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            string[] mColNames = new string[] { };
            mColNames = vDbDataReader.GetColumnNames();
            mMargineUnPledgeHelpSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MargineUnPledgeHelpSC()
            {
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NQUANTITY = dr.GetDouble("NQUANTITY"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                NAVAILABLEQTY = dr.GetDouble("NAVAILABLEQTY"),
            }).ToList();
            return mMargineUnPledgeHelpSC;
        }

        /// <summary>
        /// Maps the serial-number help list. CCLIENTNAME is filled from the CPLEDGORBOIDNAME
        /// column, because this result set has no CCLIENTNAME column of its own.
        /// </summary>
        public static List<MargineUnPledgeSrHelpSC> FillExtMarginUnPledgeSrHelp(DbDataReader vDbDataReader)
        {
            List<MargineUnPledgeSrHelpSC> mMargineUnPledgeSrHelpSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            string[] mColNames = new string[] { };
            mColNames = vDbDataReader.GetColumnNames();
            mMargineUnPledgeSrHelpSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MargineUnPledgeSrHelpSC()
            {
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                DUNPLEDGESETUPDATE = dr.GetDateTime("DUNPLEDGESETUPDATE"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NSERIALNO = dr.GetInt64("NSERIALNO"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CCLIENTNAME = dr.GetString("CPLEDGORBOIDNAME"),
            }).ToList();
            return mMargineUnPledgeSrHelpSC;
        }

        /// <summary>
        /// Maps the fourth result set of the "SLUnPledgeLoad" path. The lower-case properties
        /// nexistqty and nquantity read columns of the same names, and NFIRMNUMBER is read as Int64
        /// here.
        /// </summary>
        public static List<MarginePledgeDetailsSC> FillExtMarginPledgeDetails(DbDataReader vDbDataReader)
        {
            List<MarginePledgeDetailsSC> mMarginePledgeDetailsSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            mMarginePledgeDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginePledgeDetailsSC()
            {
                NFIRMNUMBER = dr.GetInt64("NFIRMNUMBER"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                DPLEDGESETUPDATE = dr.GetDateTime("DPLEDGESETUPDATE"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                DPLEDGEEXPDATE = dr.GetDateTime("DPLEDGEEXPDATE"),
                DDATEOFPLEDGE = dr.GetDateTime("DDATEOFPLEDGE"),
                NAVAILABLEQTY = dr.GetDouble("NAVAILABLEQTY"),
                nexistqty = dr.GetDouble("nexistqty"),
                nquantity = dr.GetDouble("nquantity"),
                NSERIALNO = dr.GetInt64("NSERIALNO")
            }).ToList();
            return mMarginePledgeDetailsSC;
        }
    }

}
