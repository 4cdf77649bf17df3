/*
 * Supplies lookup data for report alert setup windows and saves alert frequency settings.
 * GetReportAlertLookupDetls picks one of four ReportAlertLookupDAL reads by WindowType. Each read
 * hands a DbDataReader to a callback, where a static mapper turns the current result set into
 * typed objects. Those objects are then added to a ListContainer and serialized by BLLCompressor.
 * The theme read is the only one that consumes two result sets from the same reader. The user
 * object from the constructor is passed to every DAL instance created here.
 */
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;

using DAL;
using DAL.InspectionReports;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.InspectionReports;
using System.Data.Common;

namespace BLL.InspectionReports
{
    /// <summary>
    ///  Used To fetch the required data for LookUp 
    /// </summary>
    public class ReportAlertLookupBLL
    {

        /// <summary>
        /// User context for each ReportAlertLookupDAL created here; only the constructor assigns
        /// it.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public ReportAlertLookupBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        /// <summary>
        /// Three WindowType values have their own branch. Any other value, not just a transaction
        /// window, falls through to the transaction lookup.
        /// </summary>
        public ServiceResponse GetReportAlertLookupDetls(WindowType vWindowType)
        {

            ServiceResponse oServiceResponse = null;
            List<ReportAlertThemeSC> mlistReportAlertThemeSC = null;
            List<ReportAlertStatusSC> mlistReportAlertStatusSC = null;
            List<ReportAlertFrequencySC> mlistReportAlertFrequencySC = null;
            List<ReportAlertTransactionSC> mlistReportAlertTransactionSC = null;
            // Starts as a new instance, so the theme branch has a combo source to add even if the
            // callback never replaces it.
            ComboBoxSource mReportAlertFrequncyDtls = new ComboBoxSource();
            ListContainer mListContainer=null;

            ReportAlertLookupDAL mReportAlertLookupDAL = null;

            mReportAlertLookupDAL = new ReportAlertLookupDAL(CurrUserObj);

            mListContainer = new ListContainer();

            // Fetch report alert themes and frequencies
            if (WindowType.AlertTheme== vWindowType)
            {
                // Order matters inside the callback. Themes are read from the first result set,
                // then NextResult moves to the second, whose rows become combo items built from
                // the CALERTFREQUENCYDESC and NALERTFREQUENCY columns. Swapping the steps would
                // map frequency rows as themes.
                mReportAlertLookupDAL.GetReportAlertThemeDetls(vReader =>
                {
                    mlistReportAlertThemeSC = FillReportAlertTheme(vReader);
                    vReader.NextResult();
                    mReportAlertFrequncyDtls = BLLHelper.FillComboBoxSource(vReader, "CALERTFREQUENCYDESC", "NALERTFREQUENCY", false);

                });
                // Themes and the frequency combo are added together. Unlike the other branches
                // there is no no-data check here, so a null theme list is added as is.
                mListContainer.AddCollection(mlistReportAlertThemeSC, mReportAlertFrequncyDtls );

            }
            else if (WindowType.AlertStatus== vWindowType)
            {
                mReportAlertLookupDAL.GetReportAlertStatusDetls(vReader =>
                {
                    mlistReportAlertStatusSC = FillReportAlertStatus(vReader);
                });

                // The list is assigned inside the callback, so it stays null if the DAL never
                // invokes it. That case and an empty result both lead to the no-data message.
                if (mlistReportAlertStatusSC == null || mlistReportAlertStatusSC.Count == 0)
                    DALException.SendMessage("No Data Found");

                mListContainer.AddCollection(mlistReportAlertStatusSC);

            }
            else if (WindowType.AlertFrequency == vWindowType)
            {
                mReportAlertLookupDAL.GetReportAlertFrequencyDetls(vReader =>
                {
                    mlistReportAlertFrequencySC = FillReportAlertFrequency(vReader);
                });

                if (mlistReportAlertFrequencySC == null || mlistReportAlertFrequencySC.Count == 0)
                    DALException.SendMessage("No Data Found");

                mListContainer.AddCollection(mlistReportAlertFrequencySC);

            }
            else
            {
                // Fallback for every WindowType not matched above; it has the same null-or-empty
                // check as the status and frequency branches.
                mReportAlertLookupDAL.GetReportAlertTransactionDetls(vReader =>
                {
                    mlistReportAlertTransactionSC = FillReportAlertTransaction(vReader);
                });

                if (mlistReportAlertTransactionSC == null || mlistReportAlertTransactionSC.Count == 0)
                    DALException.SendMessage("No Data Found");

                mListContainer.AddCollection(mlistReportAlertTransactionSC);
            }




            // Whichever branch ran, its collections are serialized together into one response.
            return oServiceResponse = BLLCompressor.Serialize(ref mListContainer);
        }
        /// <summary>
        /// Saves the report alert frequency details
        /// </summary>
        /// <param name="ReportAlertThemeParam"></param>
        /// <returns></returns>
        public string SaveReportAlertFrequencyDtls(ReportAlertThemeSC ReportAlertThemeParam)
        {

            string mMessage = null;
            // Passes the theme object straight to a new DAL instance and returns its message
            // string unchanged; nothing is checked or transformed here.
            mMessage = new ReportAlertLookupDAL(CurrUserObj).SaveReportAlertFrequencyDtls(ReportAlertThemeParam);
            return mMessage;

        }


        /// <summary>
        ///  Fills the report alert themes
        /// </summary>
        /// <param name="vReader"> To Fetch the List Of ReportAlertTheme  </param>
        /// <returns></returns>
        private static List<ReportAlertThemeSC> FillReportAlertTheme(DbDataReader vReader)
        {
            List<ReportAlertThemeSC> mListReportAlertTheme = null;

            // A reader with no rows gives null, which callers treat the same as an empty list.
            if (!vReader.HasRows)
                return null;

            var mColumnsNames = ReaderHelper.GetColumnNames(vReader);
            

                // Enumerating the reader reads forward through its current result set, and ToList
                // finishes that before returning. This leaves the reader ready for NextResult in
                // the theme callback. Each row yields one ReportAlertThemeSC holding the
                // description text and three doubles.
                return mListReportAlertTheme = vReader.Cast<DbDataRecord>().Select
                    (
                    dr => new ReportAlertThemeSC
                    {

                        CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                        NALERTNUMBER = ReaderHelper.GetDouble(dr, "NALERTNUMBER"),
                        NCHKFREQUENCY = ReaderHelper.GetDouble(dr, "NCHKFREQUENCY"),
                        NNOOFTRANSACTIONS = ReaderHelper.GetDouble(dr, "NNOOFTRANSACTIONS"),
                        
                          
                    }
                    ).ToList();

                }
        /// <summary>
        ///  Fills the report alert statuses
        /// </summary>
        /// <param name="vReader">  To Fetch the List Of ReportAlertStatus </param>
        /// <returns></returns>
        private static List<ReportAlertStatusSC> FillReportAlertStatus(DbDataReader vReader)
         {
            List<ReportAlertStatusSC> mListReportAlertStatus = null;

            // A reader with no rows gives null, which the status branch turns into the no-data
            // message.
            if (!vReader.HasRows)
                return null;


       

            // Maps each status row to its description text and numeric status code, in reader
            // order.
            return mListReportAlertStatus = vReader.Cast<DbDataRecord>().Select
                (
                  dr => new ReportAlertStatusSC
                    {

                        CALERTSTATUSDESC = ReaderHelper.GetString(dr, "CALERTSTATUSDESC"),
                        NALERTSTATUS = ReaderHelper.GetDouble(dr, "NALERTSTATUS"),


                    }
                ).ToList();

          

    }

        /// <summary>
        ///  Fills the report alert frequencies
        /// </summary>
        /// <param name="vReader">  To Fetch the List Of ReportAlertFrequency </param>
        /// <returns></returns>
        private static List<ReportAlertFrequencySC> FillReportAlertFrequency(DbDataReader vReader)
        {
                List<ReportAlertFrequencySC> mListReportAlertFrequency = null;

            if (!vReader.HasRows)
                return null;



            // Besides the description and numeric frequency, keeps CDEFAULT as text for each row.
            return mListReportAlertFrequency = vReader.Cast<DbDataRecord>().Select
                (
                    dr => new ReportAlertFrequencySC
                    {

                        CALERTFREQUENCYDESC = ReaderHelper.GetString(dr, "CALERTFREQUENCYDESC"),
                        NALERTFREQUENCY = ReaderHelper.GetDouble(dr, "NALERTFREQUENCY"),
                        CDEFAULT = ReaderHelper.GetString(dr,"CDEFAULT"),
                    }
                ).ToList();

            }


        /// <summary>
        ///  Fills the report alert transaction types
        /// </summary>
        /// <param name="vReader">  To Fetch the List Of ReportAlertTransaction </param>
        /// <returns></returns>
        private static List<ReportAlertTransactionSC> FillReportAlertTransaction(DbDataReader vReader)
        {
                  List<ReportAlertTransactionSC> mListReportAlertTransaction = null;

            if (!vReader.HasRows)
                return null;



          // Maps each transaction row to its description and numeric type. This list feeds the
          // fallback branch of GetReportAlertLookupDetls.
          return mListReportAlertTransaction = vReader.Cast<DbDataRecord>().Select
                (
                    dr => new ReportAlertTransactionSC
                    {

                        CTRANSACTIONDESC = ReaderHelper.GetString(dr, "CTRANSACTIONDESC"),
                        NTRANSACTIONTYPE = ReaderHelper.GetDouble(dr, "NTRANSACTIONTYPE")

                    }
                ).ToList();


          }
    }
}
