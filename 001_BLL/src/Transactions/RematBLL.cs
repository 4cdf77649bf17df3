/*
 * Loads and saves remat requests for the current user. It turns each reader that a RematDAL
 * callback supplies into model objects, collects them in a ListContainer and has BLLCompressor
 * serialise the container. GetRematDetails chooses between a list of filter rows and one detailed
 * request, depending on the firm number. The detailed mapper narrows further to just the form
 * number when the action code is "I". SaveRemat gathers any result rows the DAL streams back and
 * then appends the DAL's message. The static Fill methods read columns by name and must run while
 * the DAL's reader is still open.
 */
using Model.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model;
using DAL.Transactions;
using DAL;
using DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class RematBLL
    {
        /// <summary>
        /// User set once in the constructor and passed to every RematDAL this class creates, so one
        /// instance always acts for one user.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public RematBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRematDetails(RematParamSC vRematParam)
        {
            ServiceResponse lobjresponse = null;

            ListContainer mListContainer = new ListContainer();

            // A firm number of zero asks for the list of filter rows through FillRematFilterData.
            // Any other value maps one full request through FillRematSC, using the ICUACT code.
            if (vRematParam.NFirmNumber == 0)
                new RematDAL(CurrUserObj).GetRematDetails(vRematParam, vReader => mListContainer.Add(FillRematFilterData(vReader)));
            else
                new RematDAL(CurrUserObj).GetRematDetails(vRematParam, vReader => mListContainer.Add(FillRematSC(vRematParam.ICUACT, vReader)));

            // The container holds whatever the callback added, which is null when the reader had
            // no rows. If the DAL never calls back, the container is empty.
            lobjresponse = BLLCompressor.Serialize(mListContainer);
            return lobjresponse;
        }

        public ServiceResponse SaveRemat(RematParamSC vRematParam, RematSC vRematSC)
        {
            ServiceResponse lobjresponse = null;
            string lStrMsg = string.Empty;

            ListContainer mListContainer = new ListContainer();

            // Result rows are added during the DAL call, so they come before the returned message
            // added next. Readers of the response depend on that order.
            lStrMsg = new RematDAL(CurrUserObj).SaveRemat(vRematParam, vRematSC, vReader => mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader)));
            mListContainer.Add(lStrMsg);

            lobjresponse = BLLCompressor.Serialize(mListContainer);

            return lobjresponse;
        }

        /// <summary>
        /// Returns null when the current result has no rows. With code "I" only the form number is
        /// read. Any other code reads every listed column, so the DAL's result must contain all of
        /// them.
        /// </summary>
        public static RematSC FillRematSC(string vCUACT, DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) { return null; }

            RematSC mRematSC = null;

            if (vCUACT == "I")
            {
                mRematSC = vDbDataReader.Single(dr => new RematSC
                {
                    CReqFormNo = ReaderHelper.GetString(dr, "crrfnumber")
                });

                return mRematSC;
            }
            else
            {
                // The receipt date falls back to the entry date when it reads as
                // default(DateTime). For example, an unset receipt date on a row with entry date D
                // gives DDATEOFRECEIPT = D.
                mRematSC = vDbDataReader.Single(dr => new RematSC()
                {
                    CReqFormNo = ReaderHelper.GetString(dr, "crrfnumber"),
                    NRefNo = ReaderHelper.GetInt32(dr, "nrrnnumber"),
                    DEntryDate = ReaderHelper.GetDateTime(dr, "dentrydate"),
                    DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == default(DateTime) ? ReaderHelper.GetDateTime(dr, "DENTRYDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CSHolderName = ReaderHelper.GetString(dr, "cshname"),
                    CTHolderName = ReaderHelper.GetString(dr, "cthname"),
                    CLotType = ReaderHelper.GetString(dr, "clottype"),
                    CISINCode = ReaderHelper.GetString(dr, "cisincode"),
                    NQuantity = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                    NCertificateNo = ReaderHelper.GetInt32(dr, "ncertificateno"),
                    CLockinStatus = ReaderHelper.GetString(dr, "clockinstatus"),
                    NLockingCode = ReaderHelper.GetInt32(dr, "nlockincode"),
                    CLockinID = ReaderHelper.GetString(dr, "clockinid"),
                    DLockinReleaseDate = ReaderHelper.GetNullableDateTime(dr, "dlockinreleasedate"),
                    CRemarks = ReaderHelper.GetString(dr, "cremarks"),
                    CStatusFlag = ReaderHelper.GetString(dr, "cstatusflag"),
                    NTransaction = ReaderHelper.GetInt32(dr, "ntransaction"),
                    CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                    CCHECKER = ReaderHelper.GetString(dr, "cchecker"),
                    NQtyCertificateNo = ReaderHelper.GetInt32(dr, "nqtycertificateno"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CFEESCODE = ReaderHelper.GetString(dr, "CFEESCODE")

                });
                return mRematSC;
            }
        }

        /// <summary>
        /// Maps every row of the current result into a filter entry. ToList forces the mapping at
        /// once, which has to happen before the reader advances or closes. Returns null, not an
        /// empty list, when there are no rows.
        /// </summary>
        public static List<RematFilterSC> FillRematFilterData(DbDataReader vDbDataReader)
        {
            List<RematFilterSC> mRematFilterSC = null;

            if (!vDbDataReader.HasRows) { return null; }

            mRematFilterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RematFilterSC()
            {
                CReqFormNo = ReaderHelper.GetString(dr, "crrfnumber"),
                DRematDate = ReaderHelper.GetDateTime(dr, "dentrydate"),
                CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                cclientname = ReaderHelper.GetString(dr, "cclientname"),
                Nfirmnumber = ReaderHelper.GetInt32(dr, "Nfirmnumber")
            }).ToList();
            return mRematFilterSC;
        }
    }
}
