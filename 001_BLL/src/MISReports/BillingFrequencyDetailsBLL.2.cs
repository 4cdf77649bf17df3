/*
 * Serves client billing frequency reports at two levels, summary and detail, and picks the row
 * mapper for each from the window type. Both public methods stamp the request with the current
 * user's branch flag, financial year and login name. They then call the data layer with a reader
 * callback and serialize the mapped list into a compressed ServiceResponse. The client billing
 * summary window uses the frequency mappers, and any other window type uses the fee code mappers.
 * Each private mapper returns null when the reader has no rows.
 */
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL.MISReport;
using static DAL.DALBase;

namespace BLL.MISReports
{
    public class BillingFrequencyDetailsBLL
    {
        private UserSC CurrUserObj { get; set; }

        public BillingFrequencyDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetBillingFrqSummary(ClientBillingFrqParam vClientBillingFrqParam, WindowType vWindowType)
        {
            ServiceResponse ssret = null;
            ListContainer list = new ListContainer();
            // Both lists start empty rather than null because both go into the response. The list
            // for the branch that is not taken is sent empty.
            List<ClientBillingFrequencySC> mClientBillingFrequencySC = new List<ClientBillingFrequencySC>();
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = new List<ClientBillingFrequencyDetailsSC>();
            ClientBillingFrequencyDAL objDal = null;
             objDal = new ClientBillingFrequencyDAL(CurrUserObj);
            // IsBranchLogin is true only for an exact "Y". These three assignments overwrite
            // whatever the caller put in the parameter object.
            vClientBillingFrqParam.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y";
            vClientBillingFrqParam.CFINANCIALYEAR= CurrUserObj.CFINANCIALYEAR;
            vClientBillingFrqParam.UserName = CurrUserObj.LoginName;
            // Example: with WindowType.ClientBillingSummary, the first list is filled by
            // FillBillingDetails and the second stays empty. With any other window type, the first
            // stays empty and the second comes from FillFeesCodeSummary, with client id, name and
            // total per row.
            if (vWindowType == WindowType.ClientBillingSummary)
            {
                objDal.GetBillingFrqSummary(vClientBillingFrqParam, vWindowType, vReader =>
                {
                    mClientBillingFrequencySC = FillBillingDetails(vReader);
                });
            }
            else
            {
                objDal.GetBillingFrqSummary(vClientBillingFrqParam, vWindowType, vReader =>
                {
                    mClientBillingFrequencyDetailsSC = FillFeesCodeSummary(vReader);
                });
            }
            // The order is fixed: the frequency summary list goes first and the detail list
            // second. The filled list may be null here if its mapper found no rows.
            list.AddCollection(mClientBillingFrequencySC, mClientBillingFrequencyDetailsSC);
            ssret = BLLCompressor.Serialize(ref list);
            return ssret;
        }
        public ServiceResponse GetBillingFreqDetails(ClientBillingFrqParam vClientBillingFrqParam, WindowType vWindowType)
        {
            ServiceResponse ssret = null;
            ListContainer list = new ListContainer();
            // Starts empty so that, if the callback is never called, the response carries an empty
            // list instead of null.
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = new List<ClientBillingFrequencyDetailsSC>();
            ClientBillingFrequencyDAL objDal = null;
            objDal = new ClientBillingFrequencyDAL(CurrUserObj);
            vClientBillingFrqParam.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y";
            vClientBillingFrqParam.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vClientBillingFrqParam.UserName = CurrUserObj.LoginName;
            // Both branches call the same data layer method with the same arguments; only the
            // mapper differs. FillBillingFrqDetails is used for the client billing summary window
            // and FillFeesCodeDetails for any other.
            if (vWindowType == WindowType.ClientBillingSummary)
            {
                objDal.GetBillingFreDetails(vClientBillingFrqParam, vWindowType, vReader =>
                {
                    mClientBillingFrequencyDetailsSC = FillBillingFrqDetails(vReader);
                });
            }
            else
            {
                objDal.GetBillingFreDetails(vClientBillingFrqParam, vWindowType, vReader =>
                {
                    mClientBillingFrequencyDetailsSC = FillFeesCodeDetails(vReader);
                });
            }
            
            list.AddCollection(mClientBillingFrequencyDetailsSC);
            ssret = BLLCompressor.Serialize(ref list);
            return ssret;
        }
        /// <summary>
        /// Maps frequency rows: the integer frequency code with its description, and the NTOT
        /// column into NTOTAL.
        /// </summary>
        private static List<ClientBillingFrequencySC> FillBillingDetails(DbDataReader vDbDataReader)
        {
            List<ClientBillingFrequencySC> mClientBillingFrequencySC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mClientBillingFrequencySC = vDbDataReader.Cast<DbDataRecord>()
                               .Select(dr => new ClientBillingFrequencySC()
                               {
                                   NBILLINGFREQUENCY = ReaderHelper.GetInt32(dr, "NBILLINGFREQUENCY"),
                                   CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION"),
                                   NTOTAL = ReaderHelper.GetInt32(dr,"NTOT"),
                               }).ToList<ClientBillingFrequencySC>();
            return mClientBillingFrequencySC;
        }
        /// <summary>
        /// Maps one row per client with branch, family and client codes plus the billing
        /// description; no count column is read.
        /// </summary>
        private static List<ClientBillingFrequencyDetailsSC> FillBillingFrqDetails(DbDataReader vDbDataReader)
        {
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mClientBillingFrequencyDetailsSC = vDbDataReader.Cast<DbDataRecord>()
                               .Select(dr => new ClientBillingFrequencyDetailsSC()
                               {
                                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                    CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                    CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                    CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                                    CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION"),
                               }).ToList<ClientBillingFrequencyDetailsSC>();
            return mClientBillingFrequencyDetailsSC;
        }
        /// <summary>
        /// Fills only client id, name and the NTOT count; every other field of the detail object
        /// keeps its default.
        /// </summary>
        private static List<ClientBillingFrequencyDetailsSC> FillFeesCodeSummary(DbDataReader vDbDataReader)
        {
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mClientBillingFrequencyDetailsSC = vDbDataReader.Cast<DbDataRecord>()
                               .Select(dr => new ClientBillingFrequencyDetailsSC()
                               {
                                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                   CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                NTOTAL = ReaderHelper.GetInt32(dr, "NTOT")
                                  
                               }).ToList<ClientBillingFrequencyDetailsSC>();
            return mClientBillingFrequencyDetailsSC;
        }
        /// <summary>
        /// Maps fee code periods per client: the main fee code with its from and to dates. The
        /// client name is not read, so it keeps its default.
        /// </summary>
        private static List<ClientBillingFrequencyDetailsSC> FillFeesCodeDetails(DbDataReader vDbDataReader)
        {
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mClientBillingFrequencyDetailsSC = vDbDataReader.Cast<DbDataRecord>()
                               .Select(dr => new ClientBillingFrequencyDetailsSC()
                               {
                                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                   CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                                   DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                                   DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),

                               }).ToList<ClientBillingFrequencyDetailsSC>();
            return mClientBillingFrequencyDetailsSC;
        }
    }
}
