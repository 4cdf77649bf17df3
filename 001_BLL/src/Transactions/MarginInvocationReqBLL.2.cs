/*
 * Business-layer logic for margin invocation requests: reads query results into typed lists and
 * forwards saves to the data layer. Each public instance method builds a fresh
 * MarginInvocationReqDAL with the stored user. The read methods pass the DAL a callback that turns
 * the open DbDataReader into lists through the static Fill methods. Those lists are then added to
 * a ListContainer and serialized by BLLCompressor into a ServiceResponse. The Fill methods return
 * null instead of an empty list when a result set has no rows, so callers can receive null
 * collections. The save path rewrites the file name in the parameter before handing it to the DAL.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL.Transactions;

namespace BLL.Transactions
{
    public class MarginInvocationReqBLL
    {
        /// <summary>
        /// The user given to the constructor; it is handed to every MarginInvocationReqDAL this
        /// class creates and is never changed afterwards.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Stores the caller's user so that the DAL calls run under it; nothing is validated here.
        /// </summary>
        public MarginInvocationReqBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Fetches the help list through the DAL and returns it as a serialized ListContainer
        /// holding one collection.
        /// </summary>
        public ServiceResponse GetMarginInvocationReqHelp(MarginInvocationReqParam vMarginInvocationReqParam)
        {
            ServiceResponse lServerResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<MarginInvocationReqHelpSC> mMarginInvocationReqHelpSC = null;

            MarginInvocationReqDAL mMarginInvocationReqDAL = new MarginInvocationReqDAL(CurrUserObj);
            // The lambda runs only if the DAL invokes it with a reader; if it does not, or the
            // reader is empty, mMarginInvocationReqHelpSC stays null and null is what gets added
            // to the container.
            mMarginInvocationReqDAL.GetMarginInvocationReqHelp(vMarginInvocationReqParam, (vReader) =>
            {
                mMarginInvocationReqHelpSC = MarginInvocationReqBLL.FillMarginInvocationReqHelp(vReader);
            });

            mListContainer.AddCollection(mMarginInvocationReqHelpSC);
            lServerResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return lServerResponse;
        }

        /// <summary>
        /// Reads either the full pledge load (four result sets) or the help list from one DAL call,
        /// chosen by ICoption, and serializes all five lists together; the lists of the branch not
        /// taken stay null.
        /// </summary>
        public ServiceResponse GetMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam)
        {
            ServiceResponse lServerResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<MarginInvocationReqSC> mMarginInvocationReqSC = null;
            List<MarginInvocationReqTypeSC> mMarginInvocationReqTypeSC = null;
            List<MarginInvocationReqSubTypeSC> mMarginInvocationReqSubTypeSC = null;
            List<MarginInvocationReqHelpSC> mMarginInvocationReqHelpSC = null;
            List<MarginInvocationReqDetailsSC> mMarginInvocationReqDetailsSC = null;


            MarginInvocationReqDAL mMarginInvocationReqDAL = new MarginInvocationReqDAL(CurrUserObj);
            mMarginInvocationReqDAL.GetMarginInvocationReqDetails(vMarginInvocationReqParam, (vReader) =>
            {
                // Plain string equality, so it is case-sensitive; an ICoption matching neither
                // value leaves all five lists null while a response is still built and returned.
                if (vMarginInvocationReqParam.ICoption == "SLConPledgeLoad")
                {
                    // Fill methods enumerate the current result set to its end; NextResult then
                    // moves to the next set, so the order header, pledge types, sub-types, details
                    // must match the order the DAL query returns them.
                    mMarginInvocationReqSC = MarginInvocationReqBLL.FillMarginInvocationReqSC(vReader);
                    // NextResult is called even when the set just read was empty (Fill returned
                    // null), so an empty set does not shift the sets after it onto the wrong Fill
                    // method.
                    vReader.NextResult();

                    mMarginInvocationReqTypeSC = MarginInvocationReqBLL.FillMarginInvocationReqTypeSC(vReader);
                    vReader.NextResult();

                    mMarginInvocationReqSubTypeSC = MarginInvocationReqBLL.FillMarginInvocationReqSubTypeSC(vReader);
                    vReader.NextResult();

                    mMarginInvocationReqDetailsSC = MarginInvocationReqBLL.FillMarginInvocationReqDetails(vReader);
                }

                else if (vMarginInvocationReqParam.ICoption == "SLConPledgeSqlHelp")
                {
                    // Only the first result set is read in this branch.
                    mMarginInvocationReqHelpSC = MarginInvocationReqBLL.FillMarginInvocationReqHelp(vReader);
                }
            });

            // The argument order here is the order the collections enter the container: header,
            // types, sub-types, details, help. It is kept fixed regardless of which branch ran.
            mListContainer.AddCollection(mMarginInvocationReqSC, mMarginInvocationReqTypeSC, mMarginInvocationReqSubTypeSC, mMarginInvocationReqDetailsSC, mMarginInvocationReqHelpSC);
            lServerResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return lServerResponse;
        }        

        /// <summary>
        /// Regenerates the upload file name, then saves through the DAL and returns the DAL's
        /// string result unchanged; no exception is caught here, so DAL failures reach the caller.
        /// </summary>
        public string SaveMarginInvocationReqDetails(MarginInvocationReqParam vMarginInvocationReqParam, string vUact)
        {

            string lRetVal = string.Empty;

            // Overwrites CFilename on the caller's own parameter object, so after this call the
            // caller also sees the generated name, and the DAL saves with it rather than the
            // original.
            vMarginInvocationReqParam.CFilename = UploadFileBLL.GenerateCSVFile(vMarginInvocationReqParam.CFilename);

            MarginInvocationReqDAL mMarginInvocationReqDAL = new MarginInvocationReqDAL(CurrUserObj);
            lRetVal = mMarginInvocationReqDAL.SaveMarginInvocationReqDetails(vMarginInvocationReqParam, vUact);

            return lRetVal;
        }

        /// <summary>
        /// Maps pledge type rows (type and code pairs) into a list; returns null, not an empty
        /// list, when the reader has no rows.
        /// </summary>
        public static List<MarginInvocationReqTypeSC> FillMarginInvocationReqTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqTypeSC> mMarginInvocationReqTypeSC = null;

            // HasRows is checked before enumeration, so an empty result set yields null rather
            // than an empty list.
            if (vDbDataReader.HasRows == false) return null; //no data reader recieved

            // AsOrdered keeps the parallel query's output in reader row order, so the list order
            // matches the SQL ordering.
            mMarginInvocationReqTypeSC = (from dr in vDbDataReader.AsParallel().AsOrdered().Cast<DbDataRecord>()
                                          select new MarginInvocationReqTypeSC
                                          {
                                              CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                              CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")

                                          }).AsParallel().AsOrdered().ToList();
            return mMarginInvocationReqTypeSC;
        }

        /// <summary>
        /// Maps pledge sub-type rows; each row carries CPLEDGECODE, which links it to a parent row
        /// from FillMarginInvocationReqTypeSC.
        /// </summary>
        public static List<MarginInvocationReqSubTypeSC> FillMarginInvocationReqSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSubTypeSC> mMarginInvocationReqSubTypeSC = null;

            if (vDbDataReader.HasRows == false) return null; //no data reader recieved

            // Same ordered parallel projection as the type list, so rows keep their database
            // order; a result set with no rows gives null.
            mMarginInvocationReqSubTypeSC = (from dr in vDbDataReader.AsParallel().AsOrdered().Cast<DbDataRecord>()
                                             select new MarginInvocationReqSubTypeSC
                                          {
                                              CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                              CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                                              CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")


                                          }).AsParallel().AsOrdered().ToList();
            return mMarginInvocationReqSubTypeSC;
        }       

        /// <summary>
        /// Builds the main request rows. Each column is read by name, so a column missing from the
        /// result set makes the corresponding ReaderHelper read behave however that helper does for
        /// unknown names.
        /// </summary>
        public static List<MarginInvocationReqSC> FillMarginInvocationReqSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSC> mMarginInvocationReqSC = null;
            if (vDbDataReader.HasRows == false) return null; //no data reader recieved

            string[] lColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            // Enumerating a DbDataReader yields one DbDataRecord per row, and Cast relies on that;
            // ToList reads the whole current result set before returning.
            mMarginInvocationReqSC= (from dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new MarginInvocationReqSC
                                         {
                                             NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                             NSUBTRANSACTION = ReaderHelper.GetInt16(dr, "NSUBTRANSACTION"),
                                             NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                             CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                                             DCONFISCATESETUPDATE = ReaderHelper.GetDateTime(dr, "DCONFISCATESETUPDATE"),
                                             CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                             CPLEDGORBOIDNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                                             CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                             CINVOCATIONCODE = ReaderHelper.GetString(dr, "CCONFISCATECODE"),
                                             CINVOCATIONSUBCODE = ReaderHelper.GetString(dr, "CCONFISCATESUBCODE"),
                                             CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                             CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                             NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                             NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                                             CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                             CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                             CMAKER = ReaderHelper.GetString(dr, "CMAKER"),                                             
                                             CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                             CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                                             CCDSLPLEDGECODE = ReaderHelper.GetString(dr, "CCDSLPLEDGECODE"),
                                             CCDSLPLEDGESUBCODE = ReaderHelper.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                             DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                                             CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                             NCONAMOUNT = ReaderHelper.GetDouble(dr, "NCONAMOUNT"),
                                             cunpledgedfrom = ReaderHelper.GetString(dr, "CCONFISCATEFROM"),

                                         }).ToList();

            return mMarginInvocationReqSC;
        }

        /// <summary>
        /// Maps help rows (firm, pledge sequence, ISIN, quantities, client); used by both read
        /// methods, and returns null for an empty result set.
        /// </summary>
        public static List<MarginInvocationReqHelpSC> FillMarginInvocationReqHelp(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqHelpSC> mMarginInvocationReqHelpSC = null;
            if (vDbDataReader.HasRows == false) return null; //no data reader recieved

            string[] lColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            mMarginInvocationReqHelpSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new MarginInvocationReqHelpSC
                                     {
                                         // Firm number is read through GetInt32 here.
                                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                         NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),                                                                                        
                                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),                          
                                         CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                         CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                         NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),

                                     }).ToList();


            return mMarginInvocationReqHelpSC;
        }

        /// <summary>
        /// Maps the pledge detail rows that form the fourth result set of the pledge load; null
        /// when that set has no rows.
        /// </summary>
        public static List<MarginInvocationReqDetailsSC> FillMarginInvocationReqDetails(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqDetailsSC> mMarginInvocationReqDetailsSC = null;
            if (vDbDataReader.HasRows == false) return null; //no data reader recieved

            string[] lColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            mMarginInvocationReqDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                             select new MarginInvocationReqDetailsSC
                                         {
                                             // Firm number is read through GetInt64 here, matching
                                             // the Int64 reads used for sequence and serial
                                             // numbers below.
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
                                             NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),

                                         }).ToList();


            return mMarginInvocationReqDetailsSC;
        }

        /// <summary>
        /// Produces MarginInvocationReqSC objects with only five fields set from the reader; every
        /// other property keeps its type default, so these objects are not full request records.
        /// </summary>
        public static List<MarginInvocationReqSC> FillForLeftGrid(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSC> mMarginInvocationReqSC = null;
            if (vDbDataReader.HasRows == false) return null; //no data reader recieved

            string[] lColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            // The rows stay in reader order: unlike the type lists, this projection is not
            // parallel.
            mMarginInvocationReqSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new MarginInvocationReqSC
                                     {
                                         CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                         NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                         CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                         CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                     }).ToList();

            // Returns null when the reader had no rows, otherwise one entry per row.
            return mMarginInvocationReqSC;

        }

    }
}
