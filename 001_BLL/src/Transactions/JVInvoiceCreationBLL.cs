/*
 * Supports assigning invoice numbers to journal entries: it lists the entries with their invoice
 * and state data, supplies state names as a combo box source, and passes saves to
 * JVInvoiceCreationDAL. It follows the same pattern as the voucher layer, where the DAL calls back
 * with a DbDataReader, a static filler maps the rows, and list results are packed into a
 * ListContainer and serialized with BLLCompressor. Each public method creates its own DAL from the
 * user supplied at construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using BelmeRa.DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Transactions;
using System.Data.Common;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the current user, so one instance can serve repeated calls for that user.
    /// </summary>
    public sealed class JVInvoiceCreationBLL
    {
        #region Constructors And Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="JVInvoiceCreationBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user obj.</param>
        public JVInvoiceCreationBLL(UserSC vCurrUserObj)
        {
            // Every JVInvoiceCreationDAL built by this instance receives this user.
            CurrUserObj = vCurrUserObj;
        }
        #endregion //Constructors And Destructor
        #region Private Members
        /// <summary>
        /// Backing field for CurrUserObj; only the constructor sets it.
        /// </summary>
        private UserSC csu;
        #endregion //Private Members
        #region Public Properties

        /// <summary>
        /// Gets or sets the curr user obj.
        /// </summary>
        /// <value>The curr user obj.</value>
        private UserSC CurrUserObj
        {
            get { return csu; }
            set { csu = value; }
        }

        #endregion //Public Properties

        #region GetJVInvoiceCreationDetails
        /// <summary>
        /// Gets the JVInvoiceCreation  Details.
        /// </summary>
        /// <param name="vJVInvoiceNoCreationSC">The JVInvoiceNoCreationSC</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetJVInvoiceCreationDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            ServiceResponse response = null;
            ListContainer JVInvoiceCreation = new ListContainer();
            List<JVInvoiceNoCreationSC> mJVInvoiceNoCreationSC = null;

            JVInvoiceCreationDAL mJVInvoiceCreationDAL = new JVInvoiceCreationDAL(CurrUserObj);

            mJVInvoiceCreationDAL.GetJVInvoiceCreationDetails(vJVInvoiceNoCreationSC, delegate(DbDataReader vReader)
            {
                mJVInvoiceNoCreationSC = FillInvoice(vReader);
                // The list is added inside the callback, so the container receives it only if the
                // DAL invokes the callback, and it receives null when the query returned no rows.
                JVInvoiceCreation.Add(mJVInvoiceNoCreationSC);
            });


            // When the callback never ran, the container is serialized with nothing added to it.
            response = BLLCompressor.Serialize(ref JVInvoiceCreation);

            return response;
        }

        #endregion

        #region GetStateDetails
        /// <summary>
        /// Gets the State Details.
        /// </summary>
        /// <param name="vJVInvoiceNoCreationSC">The JVInvoiceNoCreationSC.</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetStateDetails(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            ServiceResponse response = null;
            ListContainer JVSet = new ListContainer();
            List<JVInvoiceStateSC> mJVInvoiceNoCreationSC = null;

            ComboBoxSource mJVState = new ComboBoxSource();

            JVInvoiceCreationDAL mJVInvoiceCreationDAL = new JVInvoiceCreationDAL(CurrUserObj);
            mJVInvoiceCreationDAL.GetStateDetails(vJVInvoiceNoCreationSC, delegate(DbDataReader vReader)
            {
                // CSTATENAME is passed for both column arguments, with false as the last argument;
                // mJVState starts as a new ComboBoxSource, so it stays non-null even if the
                // callback never runs.
                mJVState = BLLHelper.FillComboBoxSource(vReader, "CSTATENAME", "CSTATENAME", false);


            });

            JVSet.AddCollection(mJVState);
            response = BLLCompressor.Serialize(ref JVSet);


            return response;
        }

        #endregion

        #region Save
        /// <summary>
        /// Save the Invoice Creation Details.
        /// </summary>
        /// <param name="vJVInvoiceNoCreationSC">The JVInvoiceNoCreationSC.</param>
        /// <returns>string</returns>
        public string SaveInvoice(JVInvoiceNoCreationSC vJVInvoiceNoCreationSC)
        {
            string response = string.Empty;

            JVInvoiceCreationDAL mJVInvoiceCreationDAL = new JVInvoiceCreationDAL(CurrUserObj);
            // The initial empty string is always overwritten by the DAL's result.
            response = mJVInvoiceCreationDAL.SaveInvoice(vJVInvoiceNoCreationSC);

            return response;
        }
        #endregion

        #region FillInvoice
        /// <summary>
        /// Fill_s the invoice SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>List&lt;JVInvoiceNoCreationSC&gt;.</returns>
        private static List<JVInvoiceNoCreationSC> FillInvoice(DbDataReader vDbDataReader)
        {
            List<JVInvoiceNoCreationSC> mJVInvoiceNoCreationSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            // NINVOICENO is read as a string, and each row also carries the voucher, account code,
            // client name, firm state and journal date.
            mJVInvoiceNoCreationSC = (from DbDataRecord dr in vDbDataReader.AsParallel()
                                      select new JVInvoiceNoCreationSC
                                      {
                                          CJOURNALVOUCHER = ReaderHelper.GetString(dr, "CJOURNALVOUCHER"),
                                          CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                                          CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                          NINVOICENO = ReaderHelper.GetString(dr, "NINVOICENO"),
                                          CFIRMSTATE = ReaderHelper.GetString(dr, "CFIRMSTATE"),
                                          DJOURNALDATE = ReaderHelper.GetDateTime(dr, "DJOURNALDATE")

                                      }).ToList();

            return mJVInvoiceNoCreationSC;
        }
        #endregion //FillInvoice

        #region FillStateSC
        /// <summary>
        /// Fill_s the state SC.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns>List&lt;JVInvoiceStateSC&gt;.</returns>
        private static List<JVInvoiceStateSC> FillState(DbDataReader vDbDataReader)
        {
            List<JVInvoiceStateSC> mJVInvoiceStateSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Each row yields one state entry holding only its name, and the method returns null
            // rather than an empty list when there are no rows.
            mJVInvoiceStateSC = (from DbDataRecord dr in vDbDataReader
                                 select new JVInvoiceStateSC
                                 {
                                     CSTATENAME = ReaderHelper.GetString(dr, "CSTATENAME")

                                 }).ToList();

            return mJVInvoiceStateSC;
        }
        #endregion //FillState

    }
}
