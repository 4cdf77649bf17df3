/*
 * Serves the margin re-pledge screens in two ways: one database fetch whose result sets become
 * typed lists, and the saving of a re-pledge request. GetMargineRePledgeDetails gives the DAL a
 * BorrowReader that wraps a delegate. The delegate uses ICoption to choose how to map the reader
 * and stores what it reads in locals captured from the method. Any local left unset by the chosen
 * path, or by an empty result set, stays null. All of them are packed into one ListContainer and
 * serialized through BLLCompressor. SaveMarginRePledgeDetails first replaces the file name with
 * the generated upload file name and only then passes the request to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;


using System.Data;
using System.Data.Common;

using DAL;
using DAL.DALBase;
using BelmeRa.DAL.Transactions;

using Model;
using Model.CommonDAO;
using Model.Authentication;
using Model.Setup;
using Model.Transactions;



namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the calling user, which it gives to every DAL instance it creates. Each public
    /// call builds its own DAL, so this class keeps no database state between calls.
    /// </summary>
    public sealed class MargineRePledgeBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to each MargineRePledgeDAL. It is not checked for
        /// null here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }


        public MargineRePledgeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns a compressed ListContainer with six slots in a fixed order, and only the slots
        /// for the chosen ICoption can be non-null. For example, with ICoption "SLMRPledgeSqlHelp"
        /// and three matching rows, the help slot holds three items and the other five slots are
        /// null.
        /// </summary>
        public ServiceResponse GetMargineRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam)
        {
            ServiceResponse mSerResponse = null;
            ListContainer mListContainer = new ListContainer();

            // Declared outside the delegate so the delegate can assign them and this method can
            // read them after the DAL call returns.
            List<MargineRePledgeSC> mMargineRePledgeSC = null;
            List<MarginePledgeTypeSC> mMarginePledgeTypeSC = null;
            List<MarginePledgeSubTypeSC> mMarginePledgeSubTypeSC = null;

            List<MargineRePledgeHelpSC> mMargineRePledgeHelpSC = null;

            List<MarginePledgeSRNOHelpSC> mMarginePledgeSRNOHelpSC = null;


            MargineRePledgeDetailsSC mMargineRePledgeDetailsSC = null;

            // Runs against the reader it is handed. ICoption is compared by exact string equality,
            // so any other value, including null, leaves every result null without raising an
            // error.
            Action<DbDataReader> mMArginRePledgeAction = delegate(DbDataReader vReader)
            {
                // This path expects four result sets in this order: records, pledge types,
                // subtypes, then the details set. If the query returned them in another order,
                // columns would be mapped into the wrong types.
                if(vMargineRePledgeParam.ICoption == "SLMRPledgeLoad")
                {
                mMargineRePledgeSC = FillMarginRePledgeSC(vReader);

                // Each Fill method reads whatever result set the reader currently points at, so
                // the NextResult call must come before each Fill after the first.
                vReader.NextResult();
                mMarginePledgeTypeSC = FillMargineRePledgeTypeSC(vReader);

                vReader.NextResult();
                mMarginePledgeSubTypeSC = FillMargineRePledgeSubTypeSC(vReader);



                vReader.NextResult();
                mMargineRePledgeDetailsSC = FillMarginRePledgeDetails(vReader);
                }
                else if (vMargineRePledgeParam.ICoption == "SLMRPledgeSqlHelp")
                {
                    // The help lookups read only the first result set and never advance the
                    // reader.
                    mMargineRePledgeHelpSC = FillMarginRepledgeHelp(vReader);

                }
                else if (vMargineRePledgeParam.ICoption == "SLMRPledgeSRNoHelp")
                {
                    mMarginePledgeSRNOHelpSC = FillMarginRepledgeSrnoHelp(vReader);
                }
            };
            
            // The DAL receives the mapping delegate wrapped in a BorrowReader instead of returning
            // a reader to this class.
            BorrowReader mBorrowRdr = new BorrowReader(mMArginRePledgeAction);

            MargineRePledgeDAL mMargineRePledgeDAL = new MargineRePledgeDAL(CurrUserObj);
            // The parameter object goes to the DAL as it is. ICoption is read again by the
            // delegate to choose the mapping.
            mMargineRePledgeDAL.GetMargineRePledgeDetails(vMargineRePledgeParam, mBorrowRdr);


            // The argument order fixes the order the caller sees in the container. The single
            // details object sits between the help list and the serial-number help list, so any
            // change here must match whoever unpacks the container.
            mListContainer.AddCollection(
                mMargineRePledgeSC, mMarginePledgeTypeSC, mMarginePledgeSubTypeSC,
                mMargineRePledgeHelpSC, mMargineRePledgeDetailsSC, mMarginePledgeSRNOHelpSC
                );

            // The container is passed by ref to BLLCompressor.Serialize, and the ServiceResponse
            // it produces is returned unchanged.
            mSerResponse = BLL.BLLCompressor.Serialize(ref mListContainer);

            return mSerResponse;
        }

        /// <summary>
        /// Returns the DAL's result string unchanged. vUact is forwarded without being checked
        /// here.
        /// </summary>
        public string SaveMarginRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam,string vUact)
        {

            string result = string.Empty;
            // Overwrites CFilename with the generated name before saving, so the DAL stores the
            // generated name rather than the one the caller sent. The caller's parameter object is
            // changed as well.
            vMargineRePledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vMargineRePledgeParam.CFilename);

            MargineRePledgeDAL mMargineRePledgeDAL = new MargineRePledgeDAL(CurrUserObj);
            result = mMargineRePledgeDAL.SaveMargineRePledgeDetails(vMargineRePledgeParam, vUact);

            return result;
        }


        #region Fill and Fetch objects from reader

        /// <summary>
        /// Maps pledge types as pairs of code and display text. Because the query uses AsParallel
        /// without AsOrdered, the list order need not follow the row order the reader returned.
        /// </summary>
        public static List<MarginePledgeTypeSC> FillMargineRePledgeTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginePledgeTypeSC> mMargineRePledgeTypeCollection = null;

            // Checking HasRows first means a result set with no rows gives null rather than an
            // empty list, so the container and its readers must accept null.
            if (vDbDataReader.HasRows == false) return null;

            // Enumerating the reader as DbDataRecord consumes its rows, so each result set can be
            // mapped only once.
            mMargineRePledgeTypeCollection = (from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel()
                                              select new MarginePledgeTypeSC
                                              {
                                                  CPLEDGETYPE=ReaderHelper.GetString(dr,"CPLEDGETYPE"),
                                                  CPLEDGECODE=ReaderHelper.GetString(dr,"CPLEDGECODE")

                                              }).AsParallel().ToList();
            return mMargineRePledgeTypeCollection;
        }


        /// <summary>
        /// Each subtype carries its parent CPLEDGECODE, which links it to an entry in the pledge
        /// type list. Like the type mapping, the order of its list is not fixed.
        /// </summary>
        public static List<MarginePledgeSubTypeSC> FillMargineRePledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginePledgeSubTypeSC> mMargineRePledgeTypeCollection = null;

            if (vDbDataReader.HasRows == false) return null;

            mMargineRePledgeTypeCollection = (from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel()
                                              select new MarginePledgeSubTypeSC
                                              {
                                                  CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                                  CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                                                  CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")

                                              }).AsParallel().ToList();
            return mMargineRePledgeTypeCollection;
        }
     

        /// <summary>
        /// Builds one record per row in reader order, because no parallel query is used here. The
        /// column list is read once up front and is used only for the receipt date lookup.
        /// </summary>
        public static List<MargineRePledgeSC> FillMarginRePledgeSC(DbDataReader vDbDataReader)
        {
            List<MargineRePledgeSC> mMargineRePledgeCollection = null;

            if (vDbDataReader.HasRows == false) return null;

            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);

            mMargineRePledgeCollection = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new MargineRePledgeSC
                                          {
                                              // NQUANTITYTOUNPLEDGE, NUNPLEDGEQUANTITY and
                                              // NOLDQUANTITY are all filled from the
                                              // NUNPLEDGEQUANTITY column, and NPLEDGEVALUE is
                                              // filled from NUNPLEDGEVALUE. A row holding 100 in
                                              // that quantity column therefore starts with 100 in
                                              // all three quantities. If DTRANSACTIONDATE or
                                              // DDATEOFRECEIPT equals DateTime.MinValue, it is
                                              // replaced with DefaultValue.Date. The receipt date
                                              // is first probed with TryGetDateTime against the
                                              // column list and then read again with GetDateTime.
                                              NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "NMPSEQUENCENO"),
                                              NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                              CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),

                                              NQUANTITYTOUNPLEDGE = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                                              NUNPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                                              NOLDQUANTITY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                                              NUNPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NUNPLEDGEVALUE"),
                                              NPLEDGEQTY= ReaderHelper.GetDouble(dr, "NPLEDGEQTY"),
                                              NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NUNPLEDGEVALUE"),
                                              DUnPledgeDate = (ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE") == DateTime.MinValue) ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                                              CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                              CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                                              DPLEDGEEXECDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXECDATE"),
                                              DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                                              CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                              CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),

                                              NUNPLEDGESUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                                              DDATEOFRECEIPT = (ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == DateTime.MinValue) ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                                              NDPID=ReaderHelper.GetInt64(dr,"NDPID"),
                                              CMAKER=ReaderHelper.GetString(dr, "CMAKER"),
                                              CFEESCODE=ReaderHelper.GetString(dr, "CFEESCODE"),

                                              CUCC = ReaderHelper.GetString(dr, "CUCC"),
                                              NCCID = ReaderHelper.GetInt32(dr, "NCCID"),
                                              CTMID = ReaderHelper.GetString(dr, "CTMID"),
                                              CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                              NEXCHNGEID = ReaderHelper.GetInt16(dr, "NEXCHNGEID"),
                                              CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                                              CPLEDGECODE=ReaderHelper.GetString(dr,"CPLEDGECODE"),
                                              CPLEDGESUBCODE=ReaderHelper.GetString(dr,"CPLEDGESUBCODE"),
                                              cpledgeename = ReaderHelper.GetString(dr, "cpledgeename"),
                                              CSTATUSFLAG = ReaderHelper.GetString(dr,"CSTATUSFLAG")
                                          }).ToList();

            return mMargineRePledgeCollection;
        }


        /// <summary>
        /// Maps the rows offered in the re-pledge search help, one item per row in reader order.
        /// Like the other Fill methods, it returns null when the set is empty.
        /// </summary>
        public static List<MargineRePledgeHelpSC> FillMarginRepledgeHelp(DbDataReader vDbDataReader)
        {
            List<MargineRePledgeHelpSC> mMargineRepledgeHelpCollection = null;

            if (vDbDataReader.HasRows == false) return null;

            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);

            mMargineRepledgeHelpCollection = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                              select new MargineRePledgeHelpSC
                                              {
                                                  // The pledge and expiry dates are nullable here,
                                                  // whereas the details mapping reads the pledge date
                                                  // as a plain DateTime.
                                                  NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                  NPLEDGESEQUENCENO=ReaderHelper.GetInt64(dr,"NPLEDGESEQUENCENO"),
                                                  CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                  CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                  NQUANTITY= ReaderHelper.GetDouble(dr, "NQUANTITY"),

                                                  CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),

                                                  DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                                                  DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                                                  CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                                  CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                                  NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                                                
                                              }).ToList();

            return mMargineRepledgeHelpCollection;
        }


        /// <summary>
        /// Maps the rows of the serial-number help list from the first and only result set read on
        /// that path.
        /// </summary>
        public static List<MarginePledgeSRNOHelpSC> FillMarginRepledgeSrnoHelp(DbDataReader vDbDataReader)
        {
            List<MarginePledgeSRNOHelpSC> mMargineRepledgeHelpCollection = null;

            if (vDbDataReader.HasRows == false) return null;

            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);

            mMargineRepledgeHelpCollection = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                              select new MarginePledgeSRNOHelpSC
                                              {
                                                  // dpledgesetupdate is read as a non-nullable
                                                  // DateTime, unlike the optional dates in the other
                                                  // mappings.
                                                  NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                  CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                  NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                  CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                                  CPLEDGORBOIDNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                                                  NMPSEQUENCENO = ReaderHelper.GetInt64(dr, "NMPSEQUENCENO"),
                                                  NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                                  dpledgesetupdate = ReaderHelper.GetDateTime(dr,"dpledgesetupdate")

                                              }).ToList();

            return mMargineRepledgeHelpCollection;
        }
        

        
        /// <summary>
        /// Returns one details object built by ReaderHelper.Single from the current result set, or
        /// null when that set has no rows.
        /// </summary>
        public static MargineRePledgeDetailsSC FillMarginRePledgeDetails(DbDataReader vDbDataReader)
        {
            MargineRePledgeDetailsSC mMargineRepledgeCollection = null;

            if (vDbDataReader.HasRows == false) return null;


            // Some columns are looked up by lower-case names such as nserialno, cpledgorboidname
            // and nmargiprfno, and CCLIENTNAME is filled from cpledgorboidname. DDATEOFPLEDGE is
            // read as a plain DateTime, while DPLEDGEEXPDATE and DPLEDGEEXECDATE may be null.
            mMargineRepledgeCollection = ReaderHelper.Single<MargineRePledgeDetailsSC>(vDbDataReader, (dr) => new MargineRePledgeDetailsSC
            {

                NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cpledgorboidname"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr,"DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),

                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),

                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),

                DPLEDGEEXECDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXECDATE"),
                CPLEDGEDESC = ReaderHelper.GetString(dr, "CPLEDGEDESC"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),

                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                NCCID = ReaderHelper.GetInt32(dr, "NCCID"),
                CUCC = ReaderHelper.GetString(dr, "CUCC"),
                CTMID = ReaderHelper.GetString(dr, "CTMID"),
                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                CENTITY = ReaderHelper.GetString(dr, "CENTITY"),
                NPLEDGEQTY = ReaderHelper.GetDouble(dr, "NPLEDGEQTY"),
                CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                CPLEDGESUBCODE=ReaderHelper.GetString(dr,"CPLEDGESUBCODE"),
                CINTERNALSLIPNO=ReaderHelper.GetString(dr,"CINTERNALSLIPNO"),
                NEXCHNGEID=ReaderHelper.GetInt16(dr,"NEXCHNGEID"),

                nmargiprfno=ReaderHelper.GetInt64(dr,"nmargiprfno")

            });

            return mMargineRepledgeCollection;
        }

        #endregion


     }
}
