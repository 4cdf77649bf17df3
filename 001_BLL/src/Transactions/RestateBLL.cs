/*
 * Loads and saves restate requests for the current user. GetRestatDetails reads two result sets
 * from a single DAL call. The first becomes one RestateSC, or only its form number when the action
 * code is "I", and the second becomes a list of RestateFilterSC. Both go into a ListContainer in
 * that order, which BLLCompressor then serialises. SaveRestat passes the request straight to the
 * DAL and returns its message. The static mappers read columns by name and return null for a
 * result with no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Transactions;
using DAL.Transactions;
using System.Data.Common;
using Model;
using DAL;
using DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class RestateBLL
    {
        /// <summary>
        /// User set once in the constructor and passed to each RestateDAL created here.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public RestateBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRestatDetails(int vFirmnumber, string vICUACT, string vRRFNo)
        {
            ServiceResponse lobjresponse = null;
            ListContainer mListContainer = new ListContainer();

            new RestateDAL(CurrUserObj).GetRestatDetails(vFirmnumber, vICUACT, vRRFNo, vReader =>
                {
                    mListContainer.Add(FillRestateSC(vICUACT, vReader));
                    // NextResult moves the reader to the second result set; without it the filter
                    // mapper would read the detail rows again. Consumers find the detail at
                    // position 0 and the filter list at position 1, and either one can be null.
                    vReader.NextResult();
                    mListContainer.Add(FillRestatFilterData(vReader));
                });

            lobjresponse = BLLCompressor.Serialize(mListContainer);

            return lobjresponse;
        }

        public string SaveRestat(RestateParamSC vRestateParamSC, RestateSC vRestateSC)
        {
            string lstrMsg = string.Empty;
            // Unlike the remat save, no result rows are collected here; the caller gets only the
            // DAL's message string.
            lstrMsg = new RestateDAL(CurrUserObj).SaveRestat(vRestateParamSC, vRestateSC);
            return lstrMsg;
        }

        /// <summary>
        /// Returns null when the first result has no rows. Code "I" reads only cmfrrfnumber, and
        /// any other code reads the full record.
        /// </summary>
        public static RestateSC FillRestateSC(string vICUACT, DbDataReader vDbDataReader)
        {
            RestateSC mRestateSC = null;
            if (!vDbDataReader.HasRows) { return null; }

            if (vICUACT == "I")
            {
                mRestateSC = vDbDataReader.Single(dr => new RestateSC
                {
                    CMFRRFNUMBER = ReaderHelper.GetString(dr, "cmfrrfnumber")
                });

                return mRestateSC;
            }
            else
            {
                // The receipt date falls back to the entry date when it reads as
                // default(DateTime). The cshname and cthname columns fill CSHFIRSTNAME and
                // CTHFIRSTNAME. NLOCKINCODE and the amounts use the nullable readers.
                mRestateSC = vDbDataReader.Single(dr => new RestateSC()
                {
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                    NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                    CMFRRFNUMBER = ReaderHelper.GetString(dr, "cmfrrfnumber"),
                    NRRNNUMBER = ReaderHelper.GetInt32(dr, "nrrnnumber"),
                    DENTRYDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                    DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == default(DateTime) ? ReaderHelper.GetDateTime(dr, "DENTRYDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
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
                    NLOCKINCODE = ReaderHelper.GetNullableInt32(dr, "nlockincode"),
                    CLOCKINREASON = ReaderHelper.GetString(dr, "clockinreason"),
                    DLOCKINRELEASEDATE = ReaderHelper.GetNullableDateTime(dr, "dlockinreleasedate"),
                    CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                    CSTATUSFLAG = ReaderHelper.GetString(dr, "cstatusflag"),
                    CTRANTYPE = ReaderHelper.GetString(dr, "CTRANTYPE"),
                    CFEESCODE = ReaderHelper.GetString(dr, "CFEESCODE")
                });
                return mRestateSC;
            }
        }

        /// <summary>
        /// Maps every row of the result the reader is on, which in GetRestatDetails is the second
        /// set. ToList forces the mapping while the reader is open. Returns null rather than an
        /// empty list when there are no rows.
        /// </summary>
        public static List<RestateFilterSC> FillRestatFilterData(DbDataReader vDbDataReader)
        {
            List<RestateFilterSC> mRestateFilterSC = null;

            if (!vDbDataReader.HasRows) { return null; }

            mRestateFilterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RestateFilterSC()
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
