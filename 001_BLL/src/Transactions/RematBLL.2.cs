/*
 * Loads and saves remat requests through RematDAL under the current user and returns the results
 * serialized in a ServiceResponse. GetRematDetails picks the reader by firm number: zero yields a
 * filter list of requests, while any other value yields a single RematSC whose fields depend on
 * the ICUACT action code. SaveRemat first collects the common result rows from the DAL callback,
 * then appends the request form number that the DAL returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    public sealed class RematBLL
    {
        /// <summary>
        /// User context passed to every RematDAL created by this class.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public RematBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRematDetails(RematParamSC vRematParam)
        {
            ServiceResponse mresp = null;
            ListContainer mListContainer = new ListContainer();
            // A firm number of 0 is the list case, read as filter rows; any other number reads one
            // full request record.
            if (vRematParam.NFirmNumber == 0)
            {
                new RematDAL(CurrUserObj).GetRematDetails(vRematParam, vReader =>
                {
                    mListContainer.Add(FillRematFilterData(vReader));
                });
            }
            else
            {
                new RematDAL(CurrUserObj).GetRematDetails(vRematParam, vReader =>
                {
                    mListContainer.Add(FillRematSC(vRematParam.ICUACT, vReader));
                });
            }
            // The container holds exactly one entry, either the filter list or the single record,
            // and that entry may be null.
            mresp = BLLCompressor.Serialize(mListContainer);
            return mresp;
        }

        public ServiceResponse SaveRemat(RematParamSC vRematParam, RematSC vRematSC)
        {
            ServiceResponse mresp = null;
            string msReqFormNoForOOTAuth = string.Empty;
            ListContainer mListContainer = new ListContainer();
            // The callback runs inside SaveRemat, so the result rows are in the container before
            // the returned form number, and consumers read them in that order.
            msReqFormNoForOOTAuth = new RematDAL(CurrUserObj).SaveRemat(vRematParam, vRematSC, vReader =>
            {
                mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
            });
            mListContainer.Add(msReqFormNoForOOTAuth);

            mresp = BLLCompressor.Serialize(mListContainer);
            return mresp;
        }

        /// <summary>
        /// Returns null when the set is empty. For action "I", only the request form number is
        /// mapped; any other action maps the full record.
        /// </summary>
        public static RematSC FillRematSC(string vCUACT, DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;

            RematSC mRematSC = null;
            if (vCUACT == "I")
            {
                mRematSC = vDbDataReader.Single(dr => new RematSC
                {
                    CReqFormNo = dr.GetString("crrfnumber"),

                });
                return mRematSC;
            }
            else
            {
                mRematSC = vDbDataReader.Single(dr => new RematSC
                {
                    CReqFormNo = dr.GetString("crrfnumber"),
                    NRefNo = dr.GetInt32("nrrnnumber"),
                    DEntryDate = dr.GetDateTime("dentrydate"),
                    DDATEOFRECEIPT = dr.GetDateTime("DDATEOFRECEIPT") == default(DateTime) ? dr.GetDateTime("DENTRYDATE") : dr.GetDateTime("DDATEOFRECEIPT"),
                    CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                    CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                    CSHolderName = dr.GetString("cshname"),
                    CTHolderName = dr.GetString("cthname"),
                    CLotType = dr.GetString("clottype"),
                    CISINCode = dr.GetString("cisincode"),
                    NQuantity = dr.GetNullableDouble("nquantity"),
                    NCertificateNo = dr.GetInt32("ncertificateno"),
                    CLockinStatus = dr.GetString("clockinstatus"),
                    CLockingCode = dr.GetString("clockincode"),
                    CLockinID = dr.GetString("clockinid"),
                    DLockinReleaseDate = dr.GetNullableDateTime("dlockinreleasedate"),
                    CRemarks = dr.GetString("cremarks"),
                    CStatusFlag = dr.GetString("cstatusflag"),
                    NTransaction = dr.GetInt32("ntransaction"),
                    CMAKER = dr.GetString("cmaker"),
                    CCHECKER = dr.GetString("cchecker"),
                    NQtyCertificateNo = dr.GetInt32("nqtycertificateno"),
                    NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                    CFEESCODE = dr.GetString("CFEESCODE")
                });
                return mRematSC;
            }
        }

        /// <summary>
        /// Builds one filter row per record (form number, entry date, maker, client, firm number),
        /// or returns null when the set has no rows.
        /// </summary>
        public static List<RematFilterSC> FillRematFilterData(DbDataReader vDbDataReader)
        {
            List<RematFilterSC> mRematFilterSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mRematFilterSC =
                (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new RematFilterSC
                 {
                     CReqFormNo = dr.GetString("crrfnumber"),
                     DRematDate = dr.GetDateTime("dentrydate"),
                     CMAKER = dr.GetString("cmaker"),
                     cclientboid = dr.GetString("cclientboid"),
                     cclientname = dr.GetString("cclientname"),
                     Nfirmnumber = dr.GetInt32("Nfirmnumber"),
                 }
                ).ToList();

            return mRematFilterSC;
        }
    }
}
