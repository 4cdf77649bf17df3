/*
 * Reads a restat (RRF) record for an add or modify action together with a filter list, and saves a
 * restat through RestateDAL for the user given at construction. GetRestatDetails expects the DAL's
 * reader to carry two result sets. FillRestateSC reads the first into a single RestateSC, and
 * FillRestatFilterData, after NextResult, reads the second into a list. Both go into a
 * ListContainer in that order before serializing. The shape of the RestateSC depends on the action
 * code: "I" yields only the RRF number, any other code the full record. SaveRestat hands both of
 * its arguments to the DAL as received.
 */
using System.Linq;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;

namespace BLL.Transactions
{
    /// <summary>
    /// The BLL Class responsible for Restat details.
    /// </summary>
    public sealed class RestateBLL
    {
        /// <summary>
        /// Gets CurrUserObj.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="RestateBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object.</param>
        public RestateBLL(UserSC vCurrUserObj)
        {
            // Every RestateDAL created below is given this user.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Method to Get Restat Details.
        /// </summary>
        /// <param name="vFirmnumber">Firmnumber.</param>
        /// <param name="vICUACT">Indicates whether action is add or modify.</param>
        /// <param name="vRRFNo">RRF Number.</param>
        /// <returns>SeriveResponse.</returns>
        public ServiceResponse GetRestatDetails(int vFirmnumber, string vICUACT, string vRRFNo)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            new RestateDAL(CurrUserObj)
                .GetRestatDetails(vFirmnumber, vICUACT, vRRFNo, vReader =>
                    {
                        // Order matters here. The RestateSC is added first and the filter list
                        // second, and the reader has to move to its next result set between the
                        // two reads, because both fill methods read the reader's current set.
                        mListContainer.Add(FillRestateSC(vICUACT, vReader));
                        vReader.NextResult();
                        mListContainer.Add(FillRestatFilterData(vReader));
                    });

            // No null check is made. If a result set has no rows, its fill method returns null,
            // that null is added and serialized, and no message is sent.
            mServiceResponse = BLLCompressor.Serialize(mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to Save Restat Details.
        /// </summary>
        /// <param name="vRestateParamSC">Contains parameter details to save.</param> 
        /// <param name="vRestateSC">contains details to save.</param>
        /// <returns>message.</returns>
        public string SaveRestat(RestateParamSC vRestateParamSC, RestateSC vRestateSC)
        {
            string mMessage = string.Empty;
            // The parameter and record objects reach the DAL unchanged, with no file-name
            // conversion, and the DAL's message is returned as is.
            mMessage = new RestateDAL(CurrUserObj)
                             .SaveRestat(vRestateParamSC, vRestateSC);

            return mMessage;
        }
        /// <summary>
        /// Fill Restat.
        /// </summary>
        /// <param name="vICUACT">Indicattes whether action is add or modify.</param>
        /// <param name="vDbDataReader">Datareader.</param>
        /// <returns>RestateSC object.</returns>
        public static RestateSC FillRestateSC(string vICUACT, System.Data.Common.DbDataReader vDbDataReader)
        {
            // An empty first result set gives null for either action code, before the code is
            // examined.
            if (!vDbDataReader.HasRows)
                return null;
            RestateSC mRestateSC = null;
            // The comparison is exact and case-sensitive. "I" builds a RestateSC holding only
            // CMFRRFNUMBER, while "i", null or any other code takes the full-record branch.
            if (vICUACT == "I")
            {
                mRestateSC = ReaderHelper.Single<RestateSC>(vDbDataReader, dr => new RestateSC
                              { 
                                  CMFRRFNUMBER = ReaderHelper.GetString(dr, "cmfrrfnumber")
                              });
                return mRestateSC;
            }
            else
            {
                // ReaderHelper.Single builds the full record from the projection below.
                // CSHFIRSTNAME and CTHFIRSTNAME are read from the cshname and cthname columns, and
                // NTRANSACTION is read as a 32-bit integer here. The paid-up value, quantity and
                // amount use GetNullableDouble.
                mRestateSC = ReaderHelper.Single<RestateSC>(vDbDataReader, dr => new RestateSC
                     {
                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                         NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                         CMFRRFNUMBER = ReaderHelper.GetString(dr, "cmfrrfnumber"),
                         NRRNNUMBER = ReaderHelper.GetInt32(dr, "nrrnnumber"),
                         DENTRYDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                         DDATEOFRECEIPT = (ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == default(System.DateTime) ? ReaderHelper.GetDateTime(dr, "DENTRYDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT")),//this if condition is added because for some of the files dateofreceipt field is empty and after saving rrfs will not be listed on rrf grid.
                         CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                         CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                         CSHFIRSTNAME = ReaderHelper.GetString(dr, "cshname"),
                         CTHFIRSTNAME = ReaderHelper.GetString(dr, "cthname"),
                         CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                         CENTRYTYPE = ReaderHelper.GetString(dr, "centrytype"),
                         CMFTYPE = ReaderHelper.GetString(dr, "cmftype"),
                         CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                         CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                         CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "csecuritytypedescription"),
                         NISINPAIDUPVAL = ReaderHelper.GetNullableDouble(dr, "nisinpaidupval"),
                         NQUANTITY = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                         NMFAMOUNT = ReaderHelper.GetNullableDouble(dr, "nmfamount"),
                         CLOCKINSTATUS = ReaderHelper.GetString(dr, "clockinstatus"),
                         CLOCKINCODE = ReaderHelper.GetString(dr, "CLOCKINCODE"),
                         CLOCKINREASON = ReaderHelper.GetString(dr, "clockinreason"),
                         DLOCKINRELEASEDATE = ReaderHelper.GetNullableDateTime(dr, "dlockinreleasedate"),
                         CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                         CSTATUSFLAG = ReaderHelper.GetString(dr, "cstatusflag"),
                         CTRANTYPE = ReaderHelper.GetString(dr, "CTRANTYPE"),
                         CFEESCODE = ReaderHelper.GetString(dr, "CFEESCODE"),
                         CLockinID = ReaderHelper.GetString(dr, "CLockinID")
                     });
                return mRestateSC;
            }
        }
        /// <summary>
        /// Fill Restat Filter Data.
        /// </summary>
        /// <param name="vDbDataReader">Contains details.</param>
        /// <returns>List.</returns>
        public static List<RestateFilterSC> FillRestatFilterData(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RestateFilterSC> mRestateFilterSC = null;
            // Returns null rather than an empty list when the second result set has no rows, so
            // the container gets a null entry in second place.
            if (!vDbDataReader.HasRows)
                return null;
            // ToList reads the whole second result set before the DAL callback ends.
            mRestateFilterSC =
                        (from System.Data.Common.DbDataRecord dr in vDbDataReader
                         select new RestateFilterSC
                         {
                             NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                            CMFRRFNUMBER = ReaderHelper.GetString(dr, "cmfrrfnumber"),
                            DENTRYDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                            CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                         }).ToList();

            return mRestateFilterSC;
        }
    }
}
