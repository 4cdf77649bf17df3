/*
 * Reads journal voucher invoice rows and state names for the current user through
 * JVInvoiceCreationDAL, and passes invoice saves straight on to it. Each read gives the DAL a
 * BorrowReader callback that maps the result rows into model objects inside the callback. The
 * results are then packed into a ListContainer and serialized with BLLCompressor into a
 * ServiceResponse. Every DAL instance is built from the UserSC given to the constructor, so one
 * instance of this class works for one user.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

using BelmeRa.DAL.Transactions;
using static DAL.DALBase;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using BelmeRa.Model;
using DAL;

#endregion

namespace BLL.Transactions
{
    public sealed class JVInvoiceCreationBLL
    {
        #region Properties

        /// <summary>
        /// User context handed to each JVInvoiceCreationDAL this class creates; set once by the
        /// constructor and never changed afterwards.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region constructor

        public JVInvoiceCreationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region methods

        #region Public Methods
        /// <summary>            
        /// Description  :To get JV Invoice Creation details from Database.
        /// </summary>  
        /// <param name="vJVInvoiceNoCreationSC"></param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetJVInvoiceCreationDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            ServiceResponse mServiceResponse = null;

            ListContainer mListContainer = new ListContainer();
            List<JVInvoiceNoCreationSC> mJVInvoiceNoCreationSC = null;

            JVInvoiceCreationDAL mJVInvoiceNoCreationDAL = new JVInvoiceCreationDAL(CurrUserObj);

            // The callback maps the rows with FillInvoice and adds the resulting list to the
            // container as one entry; when the result has no rows, the entry added is null rather
            // than an empty list.
            mJVInvoiceNoCreationDAL.GetJVInvoiceCreationDetails
            (
                vJVInvoiceNoCreationSC,

                new BorrowReader
                (
                    vDbDataReader =>
                    {
                        mJVInvoiceNoCreationSC = FillInvoice(vDbDataReader);
                        mListContainer.Add(mJVInvoiceNoCreationSC);
                    }
                )
            );

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>            
        /// Description  :To get state details from Database.
        /// </summary> 
        /// <param name="vJVInvoiceNoCreationSC"></param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetStateDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            ServiceResponse mServiceResponse = null;

            ListContainer mListContainer = new ListContainer();
            // Starts as an empty ComboBoxSource, so an empty source is what gets serialized if the
            // callback does not replace it.
            ComboBoxSource mJVState = new ComboBoxSource();

            JVInvoiceCreationDAL mJVInvoiceNoCreationDAL = new JVInvoiceCreationDAL(CurrUserObj);

            mJVInvoiceNoCreationDAL.GetStateDetails
               (
                   vJVInvoiceNoCreationSC,

                   new BorrowReader
                   (
                       vDbDataReader =>
                       {
                           // The same CSTATENAME column is passed for both column arguments, so
                           // each entry is built from the state name alone.
                           mJVState = BLLHelper.FillComboBoxSource(vDbDataReader, "CSTATENAME", "CSTATENAME", false);
                       }
                   )
               );

            // The combo source is wrapped in a one-item object array before being added, so the
            // container carries exactly one collection for this call.
            mListContainer.AddCollection(new object[] { mJVState });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary> 
        /// Description  :To save JV Invoice Creation deatails to database.
        /// </summary>
        /// <param name="vJVInvoiceNoCreationSC"></param>
        /// <returns></returns>
        public string SaveInvoice(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            string mResult = string.Empty;
            JVInvoiceCreationDAL mJVInvoiceNoCreationDAL = new JVInvoiceCreationDAL(CurrUserObj);
            // The DAL's string result is returned unchanged, and the input is not checked here
            // before saving.
            mResult = mJVInvoiceNoCreationDAL.SaveInvoice(vJVInvoiceNoCreationSC);
            return mResult;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Returns null instead of an empty list when the result set has no rows. Otherwise ToList
        /// reads every row during this call, so the returned list no longer needs the reader.
        /// </summary>
        private static List<JVInvoiceNoCreationSC> FillInvoice(DbDataReader vDbDataReader)
        {
            List<JVInvoiceNoCreationSC> mJVInvoiceCreationDetails = null;

            if (!vDbDataReader.HasRows)
                return null;

            mJVInvoiceCreationDetails =
            (
                from dr in vDbDataReader.Cast<DbDataRecord>().AsParallel()

                select new JVInvoiceNoCreationSC
                {
                    // Every column is read with GetString except DJOURNALDATE, so NINVOICENO
                    // reaches the model as text.
                    CJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                    CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    NINVOICENO = ReaderHelper.GetString(dr, "NINVOICENO"),
                    CFIRMSTATE = ReaderHelper.GetString(dr, "CFIRMSTATE"),
                    DJOURNALDATE = ReaderHelper.GetDateTime(dr, "DJOURNALDATE")
                }
            )
            .ToList();

            return mJVInvoiceCreationDetails;
        }

        private static List<JVInvoiceStateSC> FillState(DbDataReader vDbDataReader)
        {
            List<JVInvoiceStateSC> mState = null;

            if (!vDbDataReader.HasRows)
                return null;

            mState =
            (
                from dr in vDbDataReader.Cast<DbDataRecord>()

                select new JVInvoiceStateSC
                {
                    CSTATENAME = ReaderHelper.GetString(dr, "CSTATENAME")
                }
            )
            .ToList();

            return mState;
        }

        #endregion
        #endregion
    }
}
