/*
 * Holds one summary row of a holding reconciliation per DP ID: total, successful and unsuccessful
 * record counts with their percentages. Each value is set through the inherited SetValue with its
 * property name as a string.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class RecoTranHoldingStatistics : ModelBase<RecoTranHoldingStatistics>
    {
        private long _ndpid;
        [Display(Name = "DP ID")]
        public long nDpId { get { return _ndpid; } set { SetValue(ref _ndpid, value, "nDpId"); } }

        private long _ntotalrecords;
        [Display(Name = "Total Records")]
        public long ntotalrecords { get { return _ntotalrecords; } set { SetValue(ref _ntotalrecords, value, "ntotalrecords"); } }

        private long _nsuccessfulrecords;
        [Display(Name = "Successful")]
        public long nsuccessfulrecords { get { return _nsuccessfulrecords; } set { SetValue(ref _nsuccessfulrecords, value, "nsuccessfulrecords"); } }

        /// <summary>
        /// Percentages are stored, not computed. Nothing here derives them from the counts or keeps
        /// successful plus unsuccessful equal to the total, so 75 successful of 100 shows 75.0 only
        /// if the loader put 75.0 here and 25.0 in the unsuccessful percentage.
        /// </summary>
        private double _nsuccesspercent;
        [Display(Name = "Success %")]
        public double nsuccesspercent { get { return _nsuccesspercent; } set { SetValue(ref _nsuccesspercent, value, "nsuccesspercent"); } }

        private long _nunsuccessfulrecords;
        [Display(Name = "Un-Successful")]
        public long nunsuccessfulrecords { get { return _nunsuccessfulrecords; } set { SetValue(ref _nunsuccessfulrecords, value, "nunsuccessfulrecords"); } }

        private double _nunsuccesspercent;
        [Display(Name = "Un-Success %")]
        public double nunsuccesspercent { get { return _nunsuccesspercent; } set { SetValue(ref _nunsuccesspercent, value, "nunsuccesspercent"); } }
    }
}
