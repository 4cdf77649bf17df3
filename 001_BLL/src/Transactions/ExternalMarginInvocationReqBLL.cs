/*
 * Loads margin invocation request data through a data access call and maps each result set of a
 * DbDataReader into typed lists. It then packs those lists into a ListContainer and serializes it
 * into a ServiceResponse. The ICoption value on the request parameter decides whether four
 * consecutive result sets or a single lookup result set are read. Saving first replaces the
 * request's file name with the value returned by UploadFileBLL.GenerateCSVFile, then hands the
 * parameter and action code to the data layer and returns its string result. The user object given
 * to the constructor is passed to every data access instance this class creates.
 */
#region NameSpaces

using System.Collections.Generic;
using System.Linq;
using System.Text;

using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL.Transactions;

using static DAL.DALBase;
using System.Data.Common;

#endregion NameSpaces

namespace BLL.Transactions
{
    public class ExternalMarginInvocationReqBLL
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor and passed unchanged to each ExternalMarginInvocationReqDAL
        /// created here, so every read and save runs with the same user context.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion Properties

        #region Constructor(s)

        public ExternalMarginInvocationReqBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor(s)

        #region Get Public Method(s)

        /// <summary>
        /// The result lists are locals captured by the reader callback, so they are filled only
        /// while the DAL call on the next lines is running. Any list whose option was not chosen,
        /// or whose result set had no rows, is still null when it is packed.
        /// </summary>
        public ServiceResponse GetExternalMarginInvocationReqDetails(MarginInvocationReqParam vExternalMarginInvocationReqParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mlistContainer = new ListContainer();

            List<MarginInvocationReqSC> mExternalMarginInvocationReqSC = null;
            List<MarginInvocationReqTypeSC> mExternalMarginInvocationReqTypeSC = null;
            List<MarginInvocationReqSubTypeSC> mExternalMarginInvocationReqSubTypeSC = null;
            List<MarginInvocationReqHelpSC> mExternalMarginInvocationReqHelpSC = null;
            List<MarginInvocationReqDetailsSC> mExternalMarginInvocationReqDetailsSC = null;

            // The DAL calls the BorrowReader delegate with its open reader, so all mapping happens
            // inside that call. The reader must not be used after the delegate returns.
            new ExternalMarginInvocationReqDAL(CurrUserObj).GetExternalMarginInvocationReqDetails(vExternalMarginInvocationReqParam, new BorrowReader(delegate (DbDataReader vReader)
            {
                // String == is an ordinal, case-sensitive comparison. An ICoption matching neither
                // literal reads nothing and leaves all five lists null.
                if (vExternalMarginInvocationReqParam.ICoption == "SLConPledgeLoad")
                {
                    // Result sets are consumed in a fixed order: request rows, pledge types,
                    // pledge subtypes, then pledge details. Each NextResult moves to the next set,
                    // so reordering or dropping one of these calls would make a Fill method look
                    // up columns in the wrong set.
                    mExternalMarginInvocationReqSC = FillExternalMarginInvocationReqSC(vReader);

                    vReader.NextResult();
                    mExternalMarginInvocationReqTypeSC = FillExternalMarginInvocationReqTypeSC(vReader);

                    vReader.NextResult();
                    mExternalMarginInvocationReqSubTypeSC = FillExternalMarginInvocationReqSubTypeSC(vReader);
                    vReader.NextResult();
                    mExternalMarginInvocationReqDetailsSC = FillExternalMarginInvocationReqDetails(vReader);
                }
                else if (vExternalMarginInvocationReqParam.ICoption == "SLConPledgeSqlHelp")
                {
                    // The lookup option reads only the first result set into the help list.
                    mExternalMarginInvocationReqHelpSC = FillExternalMarginInvocationReqHelp(vReader);
                }
            }));



            // All five lists are passed in this order whatever the option was, so positions stay
            // fixed even when entries are null.
            mlistContainer.AddCollection(mExternalMarginInvocationReqSC, mExternalMarginInvocationReqTypeSC, mExternalMarginInvocationReqSubTypeSC,mExternalMarginInvocationReqDetailsSC,mExternalMarginInvocationReqHelpSC);
            // The container is passed by ref into the serializer, and its result is returned as
            // the service response.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mlistContainer);
            return mServiceResponse;

        }


        #endregion Get Public Method(s)

        #region Save Public Method(s)

        public string SaveExternalMarginInvocationReqDetails(MarginInvocationReqParam vExternalMarginInvocationReqParam, string vUact)
        {
            string mResult = string.Empty;
            // The parameter object is changed in place, so the DAL save and the caller both see
            // the new CFilename. For example, if GenerateCSVFile returns a different string than
            // it was given, only that returned string reaches the database call.
            vExternalMarginInvocationReqParam.CFilename = UploadFileBLL.GenerateCSVFile(vExternalMarginInvocationReqParam.CFilename);
            // The string returned by the DAL is passed back unchanged as this method's result.
            mResult = new ExternalMarginInvocationReqDAL(CurrUserObj).SaveExternalMarginInvocationReqDetails(vExternalMarginInvocationReqParam, vUact);

            return mResult;
        }

        #endregion Save Public Method(s)

        #region Private Method(s)




        /// <summary>
        /// Maps the pledge type result set into code and type pairs. Because the query uses
        /// AsParallel without AsOrdered, the row order of the returned list is not guaranteed to
        /// follow the reader's row order.
        /// </summary>
        public static List<MarginInvocationReqTypeSC> FillExternalMarginInvocationReqTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqTypeSC> mListMarginInvocationReqTypeSC = null;

            // An empty result set yields null, not an empty list, and callers receive that null
            // unchanged. The same rule holds in every Fill method here.
            if (!vDbDataReader.HasRows)
                return null;

            mListMarginInvocationReqTypeSC = vDbDataReader.Cast<DbDataRecord>().AsParallel().Select(dr => new MarginInvocationReqTypeSC()
            {
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
            }).ToList();

            return mListMarginInvocationReqTypeSC;
        }
        /// <summary>
        /// Maps pledge subtypes. Each row keeps its parent CPLEDGECODE, so subtypes can be matched
        /// to the types from the previous result set. Like the type list, it is built in parallel,
        /// so order is not guaranteed.
        /// </summary>
        public static List<MarginInvocationReqSubTypeSC> FillExternalMarginInvocationReqSubTypeSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSubTypeSC> mListMarginInvocationReqSubTypeSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mListMarginInvocationReqSubTypeSC = vDbDataReader.Cast<DbDataRecord>().AsParallel().Select(dr => new MarginInvocationReqSubTypeSC()
            {
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
            }).ToList();

            return mListMarginInvocationReqSubTypeSC;
        }
        /// <summary>
        /// Maps request rows sequentially, so list order follows the reader. Several properties
        /// read differently named columns: CINVOCATIONCODE comes from CCONFISCATECODE,
        /// CINVOCATIONSUBCODE from CCONFISCATESUBCODE, and cunpledgedfrom from CCONFISCATEFROM.
        /// Renaming any of those columns means changing these keys, not the property names.
        /// </summary>
        public static List<MarginInvocationReqSC> FillExternalMarginInvocationReqSC(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqSC> mListSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            string[] mStringArray = ReaderHelper.GetColumnNames(vDbDataReader);

            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginInvocationReqSC()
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

            return mListSC;
        }
        /// <summary>
        /// Maps the lookup result set returned for the SLConPledgeSqlHelp option. Each row carries
        /// a firm number, security, pledgor and available quantity.
        /// </summary>
        public static List<MarginInvocationReqHelpSC> FillExternalMarginInvocationReqHelp(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqHelpSC> mListSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            string[] mStringArray = ReaderHelper.GetColumnNames(vDbDataReader);

            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginInvocationReqHelpSC()
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
            }).ToList();

            return mListSC;
        }
        /// <summary>
        /// Maps the fourth result set of the SLConPledgeLoad option, one row per pledge with its
        /// dates and quantities. Rows are read sequentially, so reader order is kept.
        /// </summary>
        public static List<MarginInvocationReqDetailsSC> FillExternalMarginInvocationReqDetails(DbDataReader vDbDataReader)
        {
            List<MarginInvocationReqDetailsSC> mListSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            string[] mStringArray = ReaderHelper.GetColumnNames(vDbDataReader);

            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginInvocationReqDetailsSC()
            {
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

            return mListSC;
        }


        #endregion Private Method(s)


    }
}
