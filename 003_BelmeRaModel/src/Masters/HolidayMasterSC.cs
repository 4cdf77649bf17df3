using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Holds one holiday entry for a firm and DP ID. It carries the holiday date, a description,
    /// the INAPPLTTOALL value, the operator and the last-modified date. The holiday date is
    /// nullable, so an entry can exist before a date is chosen. A zero firm number reads back as
    /// DefaultValue.FirmNumber. Setters store raw values through the inherited SetValue under each
    /// property's name.
    /// </summary>
    public class HolidayMasterSC : ModelBase<HolidayMasterSC>
    {
        /// <summary>
        /// Nullable, so an unset date reads as null rather than DateTime.MinValue, unlike
        /// DLASTMODIFIEDDATE.
        /// </summary>
        private Nullable<DateTime> _DHOLIDAYDATE;

        private string _CHOLIDAYDESCRIPTION;

        /// <summary>
        /// An int whose meaning is not defined here; it defaults to 0.
        /// </summary>
        private int _INAPPLTTOALL;
        public int INAPPLTTOALL { get { return _INAPPLTTOALL; } set { SetValue<int>(ref _INAPPLTTOALL, value, "INAPPLTTOALL"); } }

        private string _COPERATOR;

        /// <summary>
        /// Plain DateTime, so it reads as DateTime.MinValue until set.
        /// </summary>
        private DateTime _DLASTMODIFIEDDATE;

        private long _NDPID;
        private int _NFIRMNUMBER;
        public Nullable<DateTime> DHOLIDAYDATE
        {
            get
            {
                return _DHOLIDAYDATE;
            }
            set
            {
                SetValue<Nullable<DateTime>>(ref _DHOLIDAYDATE, value, "DHOLIDAYDATE");
            }
        }

        public string CHOLIDAYDESCRIPTION
        {
            get
            {
                return _CHOLIDAYDESCRIPTION;
            }
            set
            {
                SetValue<string>(ref _CHOLIDAYDESCRIPTION, value, "CHOLIDAYDESCRIPTION");
            }
        }

        public string COPERATOR
        {
            get
            {
                return _COPERATOR;
            }
            set
            {
                SetValue<string>(ref _COPERATOR, value, "COPERATOR");
            }
        }

        public DateTime DLASTMODIFIEDDATE {
            get {
                return _DLASTMODIFIEDDATE;
            }
            set {
                SetValue<DateTime>(ref _DLASTMODIFIEDDATE, value, "DLASTMODIFIEDDATE");
            }
        }
        /// <summary>
        /// A stored 0 reads as DefaultValue.FirmNumber, as in the ledger account model, while any
        /// other value reads as stored.
        /// </summary>
        public int NFIRMNUMBER { get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; } set { SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }
        public long NDPID { get { return _NDPID; } set { SetValue<long>(ref _NDPID, value, "NDPID"); } }
    }
}
