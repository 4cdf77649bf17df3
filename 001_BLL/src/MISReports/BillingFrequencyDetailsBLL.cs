/*
 * Builds the client billing-frequency report and the fee-code report through one data-layer class,
 * and the window type picks which one runs. Both public methods first stamp the request with the
 * branch-login flag, financial year and login name of the current user. They then call the data
 * layer with a callback that maps the reader rows into lists. The summary method always returns a
 * container with two slots, and only the slot that matches the window type gets filled. The
 * details method returns a container with a single slot.
 */
using DAL.DALBase;
using BelmeRa.DAL.MISReport;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using System.Data.Common;
using Model.Authentication;
using Model.MISReports;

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
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            ClientBillingFrequencyDAL mClientBillingFrequencyDAL = null;

            List<ClientBillingFrequencySC> mClientBillingFrequencySC = null;
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;

            mServiceResponse = null;
            mListContainer = new ListContainer();
            // Both lists start empty, so the slot that is not used still serializes as an empty
            // list rather than null.
            mClientBillingFrequencySC = new List<ClientBillingFrequencySC>();
            mClientBillingFrequencyDetailsSC = new List<ClientBillingFrequencyDetailsSC>();
            mClientBillingFrequencyDAL = null;

            mClientBillingFrequencyDAL = new ClientBillingFrequencyDAL(CurrUserObj);

            // Any value the caller supplied is overwritten. Only "Y" gives true, and any other
            // value, including null, gives false.
            vClientBillingFrqParam.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            vClientBillingFrqParam.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vClientBillingFrqParam.UserName = CurrUserObj.LoginName;

            // ClientBillingFrequencyReport fills the frequency summary list. Every other window
            // type is treated as the fee-code report and fills the details list instead.
            if (vWindowType == WindowType.ClientBillingFrequencyReport)
                mClientBillingFrequencyDAL.GetBillingFrqSummary(vClientBillingFrqParam, vWindowType, delegate(DbDataReader vReader)
            {
                mClientBillingFrequencySC = FillBillingDetails(vReader);

            });
            else
                mClientBillingFrequencyDAL.GetBillingFrqSummary(vClientBillingFrqParam, vWindowType, delegate(DbDataReader vReader)
                {
                   mClientBillingFrequencyDetailsSC = FillFeesCodeSummary(vReader);
                });


            // The order of the slots is fixed: index 0 holds the frequency summary and index 1
            // holds the fee-code summary. If the chosen query returns no rows, its fill method
            // returns null, so that slot becomes null while the other stays an empty list.
            mListContainer.AddCollection(new dynamic[] { mClientBillingFrequencySC,mClientBillingFrequencyDetailsSC});

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }


        /// <summary>
        /// Works like GetBillingFrqSummary, but both branches fill the same
        /// ClientBillingFrequencyDetailsSC list, each with different columns.
        /// </summary>
        public ServiceResponse GetBillingFreqDetails(ClientBillingFrqParam vClientBillingFrqParam,WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            ClientBillingFrequencyDAL mClientBillingFrequencyDAL = null;

            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;

            mServiceResponse = null;
            mListContainer = new ListContainer();
            mClientBillingFrequencyDetailsSC = new List<ClientBillingFrequencyDetailsSC>();
            mClientBillingFrequencyDAL = null;
            

            mClientBillingFrequencyDAL = new ClientBillingFrequencyDAL(CurrUserObj);

            // This is the same stamping from the current user as in the summary method, so
            // whatever values the caller sent are replaced.
            vClientBillingFrqParam.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            vClientBillingFrqParam.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vClientBillingFrqParam.UserName = CurrUserObj.LoginName;

            // The frequency report gets the per-client billing rows, and any other window type
            // gets the fee-code date ranges.
            if (vWindowType == WindowType.ClientBillingFrequencyReport) 
                mClientBillingFrequencyDAL.GetBillingFreDetails(vClientBillingFrqParam, vWindowType, delegate(DbDataReader vReader)
                {
                    mClientBillingFrequencyDetailsSC = FillBillingFrqDetails(vReader);

                });
            else 
                mClientBillingFrequencyDAL.GetBillingFreDetails(vClientBillingFrqParam, vWindowType, delegate(DbDataReader vReader)
                {
                    mClientBillingFrequencyDetailsSC = FillFeesCodeDetails(vReader);
                });

            // There is a single slot at index 0. When no rows come back it holds null and not the
            // empty list created above.
            mListContainer.AddCollection(new dynamic[] { mClientBillingFrequencyDetailsSC});

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Returns null when there are no rows. The column NTOT fills NTOTAL, which is a
        /// per-frequency count next to the frequency number and its description.
        /// </summary>
        private static List<ClientBillingFrequencySC> FillBillingDetails(DbDataReader vDbDataReader)
        {
            List<ClientBillingFrequencySC> mClientBillingFrequencySC = null;

            if (!vDbDataReader.HasRows)
                return mClientBillingFrequencySC;
            else
            {
                mClientBillingFrequencySC = vDbDataReader.Cast<DbDataRecord>()
                   .Select(dr => new ClientBillingFrequencySC
                   {
                        NBILLINGFREQUENCY = ReaderHelper.GetInt32(dr, "NBILLINGFREQUENCY"),
                        CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION"),
                        NTOTAL = ReaderHelper.GetInt32(dr, "NTOT"),
                   }).ToList();

                return mClientBillingFrequencySC;
            }
        }
        /// <summary>
        /// Gives one row per client for the frequency report: BO id, name, branch, family code,
        /// CLDCLIENTCODE and billing description. The other properties keep their default values.
        /// Returns null when there are no rows.
        /// </summary>
        private static List<ClientBillingFrequencyDetailsSC> FillBillingFrqDetails(DbDataReader vDbDataReader)
        {
                List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;

                if (!vDbDataReader.HasRows)
                    return mClientBillingFrequencyDetailsSC;
                else
                {
                    mClientBillingFrequencyDetailsSC = vDbDataReader.Cast<DbDataRecord>()
                       .Select(dr => new ClientBillingFrequencyDetailsSC
                       {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                            CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                            CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                            CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                            CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION"),


                       }).ToList();

                    return mClientBillingFrequencyDetailsSC;
                }
        }

        /// <summary>
        /// Reuses the details type for the fee-code summary and sets only CCLIENTBOID, CCLIENTNAME
        /// and the NTOT count. Anyone reading this list should expect the other properties to be at
        /// their defaults.
        /// </summary>
        private static List<ClientBillingFrequencyDetailsSC> FillFeesCodeSummary(DbDataReader vDbDataReader)
        {
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;

            if (!vDbDataReader.HasRows)
                return mClientBillingFrequencyDetailsSC;
            else
            {
                mClientBillingFrequencyDetailsSC = vDbDataReader.Cast<DbDataRecord>()
                   .Select(dr => new ClientBillingFrequencyDetailsSC
                   {
                      
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                        NTOTAL = ReaderHelper.GetInt32(dr, "NTOT"),

                  }).ToList();

                return mClientBillingFrequencyDetailsSC;
            }
        }

        /// <summary>
        /// Gives the fee-code detail rows: each client's main fee code with its from and to dates,
        /// read through ReaderHelper.GetDateTime. Returns null when there are no rows.
        /// </summary>
        private static List<ClientBillingFrequencyDetailsSC> FillFeesCodeDetails(DbDataReader vDbDataReader)
        {
            List<ClientBillingFrequencyDetailsSC> mClientBillingFrequencyDetailsSC = null;

            if (!vDbDataReader.HasRows)
                return mClientBillingFrequencyDetailsSC;
            else
            {
                mClientBillingFrequencyDetailsSC = vDbDataReader.Cast<DbDataRecord>()
                   .Select(dr => new ClientBillingFrequencyDetailsSC
                   {

                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                       CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                       DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                       DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                      


                   }).ToList();

                return mClientBillingFrequencyDetailsSC;
            }
        }
    }
}
