/*
 * Builds the daily usage report from one DAL call that hands back a reader over several result
 * sets. When the parameter's COTHERDETAILS flag is "N", it reads only the first two result sets,
 * as menu and operator combo sources. Any other value skips those two and reads the next four sets
 * into hit rows, per-menu counts, per-operator counts and per-hour counts. Either way the results
 * are packed into a ListContainer in a fixed slot order and serialized by BLLCompressor, so
 * clients must read them back by position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalriLin.Utilities;
using Model;
using TalriLin;
using Model.Utilities;
using DAL.DALBase;
using BelmeRa.DAL.Utilities;
using System.Data.Common;

namespace BLL.Utilities
{
    /// <summary>
    /// Holds only the calling user, which each call passes to a new DailyHitReportDAL.
    /// </summary>
    public sealed class DailyHitReportBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public DailyHitReportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns one compressed response whose content depends on the flag; the container holds
        /// only the lists, so the caller must know which shape its own flag value produces.
        /// </summary>
        public ServiceResponse GetDailyHitsDetails(DailyHitReportParamSC vDailyHitReportParamSC)
        {
            ListContainer _lstCont = null;
            ServiceResponse _lstRes = null;

            BelmeRa.DAL.Utilities.DailyHitReportDAL _dalObj = null;

            // The combo sources start as empty objects while the detail lists start null; a detail
            // list stays null when its result set has no rows.
            ComboBoxSource mComboMenuSelection = new ComboBoxSource();
            ComboBoxSource mComboOperatorSelection = new ComboBoxSource();
            List<DailyHitReportSC> mlistDailyHitReport = null;
            List<DailyHitReportSC> mlistMenuNameDetails = null;
            List<DailyHitReportSC> mlistOperatorDetails = null;
            List<DailyHitReportSC> mlistHoursDetails = null;

            _dalObj = new BelmeRa.DAL.Utilities.DailyHitReportDAL(CurrUserObj);
            _lstCont = new ListContainer();


            // The comparison is exact and case-sensitive: "n", null or any other value all take
            // the detail branch.
            if (vDailyHitReportParamSC.COTHERDETAILS == "N")
            {
                _dalObj.GetDailyHitsDetails(vDailyHitReportParamSC, new BorrowReader(_vReader =>
                              {
                                  mComboMenuSelection = BLLHelper.FillComboBoxSource(_vReader, "CNAME", "CMENUNAME", false);
                                  // Moves to the second result set; without this the operator
                                  // source would be built from the same reader position the menu
                                  // fill has already consumed.
                                  _vReader.NextResult();
                                  mComboOperatorSelection = BLLHelper.FillComboBoxSource(_vReader, "CNAME", "COPERATOR", false);
                              }
                              ));

                // Slot 0 is the menu source, slot 1 the operator source.
                _lstCont.AddCollection(new object[] { mComboMenuSelection, mComboOperatorSelection });
            }
            else
            {
                _dalObj.GetDailyHitsDetails(vDailyHitReportParamSC, new BorrowReader(_vReader =>
                                 {
                                     // Two NextResult calls skip the first two result sets so the
                                     // reader lands on the third, the individual hit rows; each
                                     // later call moves one set forward, so the order of the fills
                                     // must match the order the DAL returns the sets.
                                     _vReader.NextResult();
                                     _vReader.NextResult();
                                     mlistDailyHitReport = FillDailyHitDetails(_vReader);
                                     _vReader.NextResult();
                                     mlistMenuNameDetails = FillMenuNameDetails(_vReader);
                                     _vReader.NextResult();
                                     mlistOperatorDetails = FillOperatorDetails(_vReader);
                                     _vReader.NextResult();
                                     mlistHoursDetails = FillHoursDetails(_vReader);

                                 }
                                 ));


                // Slots 0 to 3 hold the hit, per-menu, per-operator and per-hour lists; any of
                // them may be null, for example an empty hours set leaves slot 3 null.
                _lstCont.AddCollection(new object[] { mlistDailyHitReport, mlistMenuNameDetails, mlistOperatorDetails, mlistHoursDetails });
            }


            // The container is passed by ref as the serializer's signature requires, and its
            // result is returned unchanged.
            _lstRes = BLLCompressor.Serialize(ref _lstCont);

            return _lstRes;
        }

        /// <summary>
        /// Maps each row of the current result set to a hit record; returns null rather than an
        /// empty list when the set has no rows. The login computer column is read as CLOGINCOMPUTER
        /// while the other column names drop the leading C.
        /// </summary>
        private static List<DailyHitReportSC> FillDailyHitDetails(DbDataReader vDbDataReader)
        {
            List<DailyHitReportSC> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                              select new DailyHitReportSC()
                              {
                                  CMENUNAME = ReaderHelper.GetString(dr, "MENUNAME"),
                                  CFIREDFROM = ReaderHelper.GetString(dr, "FIREDFROM"),
                                  COPERATOR = ReaderHelper.GetString(dr, "OPERATOR"),
                                  CTIMEACCESSED = ReaderHelper.GetString(dr, "TIMEACCESSED"),
                                  CACCESSEDFROM = ReaderHelper.GetString(dr, "ACCESSEDFROM"),
                                  CLOGINCOMPUTER = ReaderHelper.GetString(dr,"CLOGINCOMPUTER")
                              }).ToList();
            return lstData;
        }

        /// <summary>
        /// Per-menu counts: the menu name goes into COPTIONACCESSED, not CMENUNAME, and the HITS
        /// column into NTIMES.
        /// </summary>
        private static List<DailyHitReportSC> FillMenuNameDetails(DbDataReader vDbDataReader)
        {
            List<DailyHitReportSC> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new DailyHitReportSC()
                       {
                           COPTIONACCESSED = ReaderHelper.GetString(dr, "MENUNAME"),
                           NTIMES = ReaderHelper.GetInt32(dr, "HITS")
                       }).ToList();
            return lstData;
        }

        /// <summary>
        /// Per-operator counts: HITS goes into NHITS, with the same null-on-empty rule.
        /// </summary>
        private static List<DailyHitReportSC> FillOperatorDetails(DbDataReader vDbDataReader)
        {
            List<DailyHitReportSC> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new DailyHitReportSC()
                       {
                           COPERATOR = ReaderHelper.GetString(dr, "OPERATOR"),
                           NHITS = ReaderHelper.GetInt32(dr, "HITS")
                       }).ToList();
            return lstData;
        }
       /// <summary>
       /// Per-hour counts: HOURS is read as a string and HITS into NTOTALCOUNT; an empty set
       /// returns null like the other fills.
       /// </summary>
       private static List<DailyHitReportSC> FillHoursDetails(DbDataReader vDbDataReader)

        {
           List<DailyHitReportSC> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new DailyHitReportSC()
                       {
                           CHOURS = ReaderHelper.GetString(dr, "HOURS"),
                           NTOTALCOUNT= ReaderHelper.GetInt32(dr, "HITS")
                       }).ToList();
            return lstData;
        }
    }
}
