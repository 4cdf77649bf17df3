/*
 * Builds the daily hit report from one DailyHitReportDAL call, and the shape of the result depends
 * on COTHERDETAILS. When it is "N" only the first two result sets are read, into the menu and
 * operator filter combos. For any other value those two sets are skipped and the next four are
 * read as detail rows, hits per menu, hits per operator and hits per hour. Each list is packed
 * into a ListContainer in a fixed order and serialized.
 */
using System.Linq;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System.Collections.Generic;
using BelmeRa.DAL.Utilities;
using static DAL.DALBase;

namespace BLL.Utilities
{
    public sealed class DailyHitReportBLL
    {
        private UserSC CurrUserObj { get; set; }
        public DailyHitReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The container holds two combo sources in one mode and four lists in the other, so
        /// callers must know which mode they asked for to read it by position.
        /// </summary>
        public ServiceResponse GetDailyHitsDetails(DailyHitReportParamSC vDailyHitReportParamSC)
        {            
            ListContainer mList = null;
            ServiceResponse mServRes = null;
            DailyHitReportDAL mActionBL = null;
            // The combos start as empty sources, so they are sent empty rather than null if the
            // callback never assigns them.
            ComboBoxSource mComboMenuSelection = new ComboBoxSource();
            ComboBoxSource mComboOperatorSelection = new ComboBoxSource();           
            List<DailyHitReportSC> mlistDailyHitReport = null;
            List<DailyHitReportSC> mlistMenuNameDetails = null;
            List<DailyHitReportSC> mlistOperatorDetails = null;
            List<DailyHitReportSC> mlistHoursDetails = null;

            mActionBL = new DailyHitReportDAL(CurrUserObj);
            mList = new ListContainer();

            // The comparison is exact and case-sensitive: "n", null or any other value takes the
            // detail branch.
            if (vDailyHitReportParamSC.COTHERDETAILS == "N")
            {
                mActionBL.GetDailyHitsDetails(vDailyHitReportParamSC, delegate (DbDataReader vReader)
                {                    
                    // The menu combo comes from the first result set and the operator combo from
                    // the second, both built from CNAME and their own column.
                    mComboMenuSelection = BLLHelper.FillComboBoxSource(vReader, "CNAME", "CMENUNAME", false);
                    vReader.NextResult();
                    mComboOperatorSelection = BLLHelper.FillComboBoxSource(vReader, "CNAME", "COPERATOR", false);
                });
                mList.AddCollection(new object[] { mComboMenuSelection, mComboOperatorSelection });
            }
            else
            {                
                mActionBL.GetDailyHitsDetails(vDailyHitReportParamSC, delegate (DbDataReader vReader)
                {
                    // Skipping the two combo sets puts the reader on the third set, so the four
                    // detail sets must come back in this order: detail rows, menu hits, operator
                    // hits, hour hits.
                    vReader.NextResult();
                    vReader.NextResult();
                    mlistDailyHitReport = FillDailyHitDetails(vReader);
                    vReader.NextResult();
                    mlistMenuNameDetails = FillMenuNameDetails(vReader);
                    vReader.NextResult();
                    mlistOperatorDetails = FillOperatorDetails(vReader);
                    vReader.NextResult();
                    mlistHoursDetails = FillHoursDetails(vReader);
                });
                // Positions 0 to 3 match the read order, and any set with no rows is sent as null.
                mList.AddCollection(new object[] { mlistDailyHitReport, mlistMenuNameDetails, mlistOperatorDetails, mlistHoursDetails });
            }           
            mServRes = BLLCompressor.Serialize(ref mList); 
            return mServRes;
        }

        #region "SC Fill Method"

        /// <summary>
        /// Maps one row per logged access; TIMEACCESSED is read as a string, so it keeps the
        /// formatting the query gives it.
        /// </summary>
        private static List<DailyHitReportSC> FillDailyHitDetails(DbDataReader vDbDataReader)
        {
            List<DailyHitReportSC> mListSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DailyHitReportSC()
                           {
                               CMENUNAME = ReaderHelper.GetString(dr, "MENUNAME"),
                               CFIREDFROM = ReaderHelper.GetString(dr, "FIREDFROM"),
                               COPERATOR = ReaderHelper.GetString(dr, "OPERATOR"),
                               CTIMEACCESSED = ReaderHelper.GetString(dr, "TIMEACCESSED"),
                               CACCESSEDFROM = ReaderHelper.GetString(dr,"ACCESSEDFROM"),
                               CLOGINCOMPUTER = ReaderHelper.GetString(dr, "CLOGINCOMPUTER"),
                           }).ToList<DailyHitReportSC>();
                return mListSC;
            }
        }

        /// <summary>
        /// The same DailyHitReportSC type is reused; here only COPTIONACCESSED and NTIMES are set,
        /// from MENUNAME and HITS.
        /// </summary>
        private static List<DailyHitReportSC> FillMenuNameDetails(DbDataReader vDbDataReader)
        {
            List<DailyHitReportSC> mListSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DailyHitReportSC()
                           {
                                COPTIONACCESSED = ReaderHelper.GetString(dr, "MENUNAME"),
                                NTIMES = ReaderHelper.GetInt32(dr, "HITS"),
                           }).ToList<DailyHitReportSC>();
                return mListSC;
            }
        }

        /// <summary>
        /// HITS goes into NHITS here, a different field from the NTIMES used for menu counts.
        /// </summary>
        private static List<DailyHitReportSC> FillOperatorDetails(DbDataReader vDbDataReader)
        {
            List<DailyHitReportSC> mListSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DailyHitReportSC()
                           {
                               COPERATOR = ReaderHelper.GetString(dr, "OPERATOR"),
                               NHITS = ReaderHelper.GetInt32(dr, "HITS"),
                           }).ToList<DailyHitReportSC>();
                return mListSC;
            }
        }
        /// <summary>
        /// HOURS is read as a string into CHOURS, and its HITS count goes into NTOTALCOUNT; an
        /// empty set returns null.
        /// </summary>
        private static List<DailyHitReportSC> FillHoursDetails(DbDataReader vDbDataReader)
        {
            List<DailyHitReportSC> mListSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mListSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DailyHitReportSC()
                           {
                               CHOURS = ReaderHelper.GetString(dr, "HOURS"),
                               NTOTALCOUNT = ReaderHelper.GetInt32(dr, "HITS"),
                           }).ToList<DailyHitReportSC>();
                return mListSC;
            }
        }
        #endregion
    }
}
