/*
 * Loads interest-calculation setup data and calculated journal details through
 * IntrestCalculationDAL for the current user. GetIntrestCalculation reads two consecutive result
 * sets, series codes with their last numbers and then account codes with names, into one
 * container. GetIntrestCalculationDetails combines a string list returned by the DAL with journal
 * rows mapped in the reader callback. Both methods serialise their container with BLLCompressor
 * into a ServiceResponse.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using static DAL.DALBase;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.TransactionSetup;
using BelmeRa.Model.CommonSetup;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data;
using BelmeRa.DAL;

namespace BLL.AddOnUtility
{
    public sealed class IntrestCalculationBLL
    {

        #region Definitions

        /// <summary>
        /// Set by the constructor and passed to each IntrestCalculationDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructors

        public IntrestCalculationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Functions

        public ServiceResponse GetIntrestCalculation(IntrestParamSC vIntrestParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mlistContainer = new ListContainer();
            // These empty lists last only if the callback never assigns them; once it runs, a
            // result set with no rows replaces them with null.
            List<SeriesSC> mSeriesSC = new List<SeriesSC>();
            List<AccountSC> mAccountSC = new List<AccountSC>();
            IntrestCalculationDAL mIntrestCalculationDAL = new IntrestCalculationDAL(CurrUserObj);

            // The DAL must return the series result set before the account result set, since the
            // callback reads them in that fixed order.
            mIntrestCalculationDAL.GetIntrestCalculation(vIntrestParamSC, vReader =>
            {
                mSeriesSC = FillSeriesSC(vReader);
                // Moves from the series result set to the accounts one; without this the account
                // mapping would read series records.
                vReader.NextResult();
                mAccountSC = FillAccountSC(vReader);
                // Advances past the accounts result set after mapping it.
                vReader.NextResult();
            });

            // Container order is series first and accounts second; clients reading by position
            // depend on it.
            mlistContainer.AddCollection(mSeriesSC, mAccountSC);
            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);

            return mServiceResponse;
        }

        public ServiceResponse GetIntrestCalculationDetails(IntrestParamSC vIntrestParamSC)
        {
            ServiceResponse mServiceResponse = null;
            List<string> mValidationResult = null;
            ListContainer mlistContainer = new ListContainer();
            List<IntrestParamSC> mIntrestParamSC = new List<IntrestParamSC>();
            IntrestCalculationDAL mIntrestCalculationDAL = new IntrestCalculationDAL(CurrUserObj);
            // The DAL's return value becomes the first container entry, and the callback supplies
            // the journal rows placed second.
            mValidationResult = mIntrestCalculationDAL.GetIntrestCalculationDetails(vIntrestParamSC, vReader =>
            {
                mIntrestParamSC = FillintCalDetails(vReader);
            });
            // Adds the string list and the journal rows as a pair, in that order, whether or not
            // either is null.
            mlistContainer.AddCollection(mValidationResult, mIntrestParamSC);

            mServiceResponse = BLLCompressor.Serialize(ref mlistContainer);

            return mServiceResponse;
        }


        #endregion

        #region FillMethods

        private static List<SeriesSC> FillSeriesSC(DbDataReader vDbDataReader)
        {
            List<SeriesSC> mSeriesSC = null;

            // An empty series result set returns null, which overwrites the empty list set in
            // GetIntrestCalculation.
            if (!vDbDataReader.HasRows)
                return null;

            // Maps each record to a series code and its last used number read as Int64.
            mSeriesSC = (from DbDataRecord dr in vDbDataReader.AsParallel()
                         select new SeriesSC()
                         {
                             CSERIESCODE = dr.GetString("CSERIESCODE"),
                             NLASTSERIESNO = dr.GetInt64("NLASTSERIESNO")
                         }).ToList();

            return mSeriesSC;
        }

        private static List<AccountSC> FillAccountSC(DbDataReader vDbDataReader)
        {
            List<AccountSC> mAccountSC = null;

            // No account rows likewise gives null rather than an empty list.
            if (!vDbDataReader.HasRows)
                return null;

            mAccountSC = (from DbDataRecord dr in vDbDataReader.AsParallel()
                              select new AccountSC()
                              {
                                  CACCOUNTCODE = dr.GetString("CACCOUNTCODE"),
                                  CACCOUNTNAME = dr.GetString("CACCOUNTNAME")
                              }).ToList();
            return mAccountSC;
        }

        private static List<IntrestParamSC> FillintCalDetails(DbDataReader vDbDataReader)
        {
            List<IntrestParamSC> mIntrestAccountDetails = null;
            // A details query with no rows returns null, which replaces the empty list and is
            // serialised as such.
            if (!vDbDataReader.HasRows)
                return null;
            // Each record yields one journal line with voucher number, date, account, debit and
            // credit amounts, branch, debit/credit flag, description and status.
            mIntrestAccountDetails = (from DbDataRecord dr in vDbDataReader.AsParallel()
                                      select new IntrestParamSC()
                                 {
                                     // The DJVDATE column is stored in the CJVDATE property.
                                     CVOUCHERNUMBER = dr.GetString("CVOUCHERNUMBER"),
                                     CJVDATE= dr.GetDateTime("DJVDATE"),
                                     CACCOUNTCODE = dr.GetString("CACCOUNTCODE"),
                                     NDEBITAMOUNT = dr.GetDouble("NDEBITAMOUNT"),
                                     NCREDITAMOUNT = dr.GetDouble("NCREDITAMOUNT"),
                                     CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                                     CDEBITCREDIT = dr.GetString("CDEBITCREDIT"),
                                     CJVDESCRIPTION = dr.GetString("cjvdescription"),
                                     CSTATUS = dr.GetString("CSTATUS"),
                                 }).ToList();
            return mIntrestAccountDetails;
        }

        #endregion
    }
}
