/*
 * Loads the data for interest calculation and the journal entries it produces.
 * GetIntrestCalculation reads two result sets from one reader, series codes with their last used
 * numbers and then accounts. GetIntrestCalculationDetails takes a string list returned by the data
 * layer together with the entry rows read in its callback. Both results are packed into a
 * ListContainer and serialized for the service. Each mapper returns null for an empty result set
 * and uses PLINQ to build its rows.
 */
#region USING

using System.Data.Common;
using System.Collections.Generic;

using DAL;
using BelmeRa.DAL;
using System.Linq;
using Model;
using Model.Authentication;
using Model.AddOnUtility;

#endregion

namespace BLL.AddOnUtility
{
    public sealed class IntrestCalculationBLL
    {
        /// <summary>
        /// Set once in the constructor and passed to each IntrestCalculationDAL.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #region Constructor

        public IntrestCalculationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse GetIntrestCalculation(IntrestParamSC vIntrestParamSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vList = new ListContainer();

            List<SeriesSC> mSeriesSC = new List<SeriesSC>();
            List<AccountSC> mAccountSC = new List<AccountSC>();

            IntrestCalculationDAL vObj = new IntrestCalculationDAL(CurrUserObj);
            vObj.GetIntrestCalculation(vIntrestParamSC, vDbDataReader =>
            {
                // The lists start out empty but become null when their result set has no rows, so
                // the container can hold nulls.
                mSeriesSC = FillSeriesSC(vDbDataReader);
                // Series rows come first and account rows second; this order must match the query.
                vDbDataReader.NextResult();
                mAccountSC = FillAccountSC(vDbDataReader);
                vDbDataReader.NextResult();
            });
            vList.AddCollection(mSeriesSC, mAccountSC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vList);
            return vServiceResponse;
        }

        public ServiceResponse GetIntrestCalculationDetails(IntrestParamSC vIntrestParamSC)
        {
            ServiceResponse vServiceResponse = null;
            List<string> mData = null;
            ListContainer vList = new ListContainer();

            List<IntrestParamSC> mIntrestParamSC = new List<IntrestParamSC>();

            IntrestCalculationDAL vObj = new IntrestCalculationDAL(CurrUserObj);
            mData = vObj.GetIntrestCalculationDetails(vIntrestParamSC, vDbDataReader =>
            {
                mIntrestParamSC = FillintCalDetails(vDbDataReader);
            });
            // The string list from the data layer goes before the entry rows, and that order is
            // the container's layout.
            vList.AddCollection(mData, mIntrestParamSC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vList);
            return vServiceResponse;
        }

        private static List<SeriesSC> FillSeriesSC(DbDataReader vDbDataReader)
        {
            List<SeriesSC> mList = null;
            if (!vDbDataReader.HasRows) return null;

            // AsParallel without AsOrdered does not keep the reader's order, so series rows can
            // come back in any order.
            mList = vDbDataReader.Cast<DbDataRecord>().AsParallel().Select(dr => new SeriesSC
            {
                CSERIESCODE = ReaderHelper.GetString(dr, "CSERIESCODE"),
                NLASTSERIESNO = ReaderHelper.GetInt32(dr, "NLASTSERIESNO")
            }).ToList();
            return mList;
        }

        private static List<AccountSC> FillAccountSC(DbDataReader vDbDataReader)
        {
            List<AccountSC> mList = null;
            if (!vDbDataReader.HasRows) return null;

            mList = vDbDataReader.Cast<DbDataRecord>().AsParallel().Select(dr => new AccountSC
            {
                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME")
            }).ToList();
            return mList;
        }

        private static List<IntrestParamSC> FillintCalDetails(DbDataReader vDbDataReader)
        {
            List<IntrestParamSC> mList = null;
            if (!vDbDataReader.HasRows) return null;

            // CJVDATE is read from the DJVDATE column and CJVDESCRIPTION from cjvdescription, so
            // these column names differ from the property names.
            mList = vDbDataReader.Cast<DbDataRecord>().AsParallel().Select(dr => new IntrestParamSC
            {
                CVOUCHERNUMBER = ReaderHelper.GetString(dr, "CVOUCHERNUMBER"),
                CJVDATE = ReaderHelper.GetDateTime(dr, "DJVDATE"),
                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "NDEBITAMOUNT"),
                NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "NCREDITAMOUNT"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CDEBITCREDIT = ReaderHelper.GetString(dr, "CDEBITCREDIT"),
                CJVDESCRIPTION = ReaderHelper.GetString(dr, "cjvdescription"),
                CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
            }).ToList();
            return mList;
        }
    }
}
