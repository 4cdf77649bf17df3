/*
 * Describes one incremental charge band. A bill amount range, from FromBillAmt to ToBillAmt, maps
 * to a rate per debit transaction. The band also has a firm number, fee code, date window and
 * transaction number. Only the bill bounds and Rate go through the inherited SetValue. The other
 * properties are plain auto-properties that store their own values.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class IncrementalChargesSC : ModelBase<IncrementalChargesSC>
    {
        
        private Int32 _FirmNumber;
        /// <summary>
        /// FirmNumber, FeesCode, FromDate, ToDate and TransactionNo are auto-properties, so
        /// assigning them never calls SetValue.
        /// </summary>
        public Int32 FirmNumber { get; set; }
        

        private Int32 _FeesCode;
        public Int32 FeesCode { get; set; }
        

        /// <summary>
        /// Bill amount bounds are whole numbers (Int64); no ordering between them is enforced here.
        /// </summary>
        private Int64 _FromBillAmt;
        [Display(Name = "From Bill Amount")]
        public Int64 FromBillAmt
        {
            get
            {
                return _FromBillAmt;
            }
            set
            {
                this.SetValue(ref _FromBillAmt, value, "FromBillAmt");
            }
        }

        private Int64 _ToBillAmt;
        [Display(Name = "To Bill Amount")]
        public Int64 ToBillAmt
        {
            get
            {
                return _ToBillAmt;
            }
            set
            {
                this.SetValue(ref _ToBillAmt, value, "ToBillAmt");
            }
        }

        /// <summary>
        /// Rate is a double, so fractional rates per debit transaction are kept as given.
        /// </summary>
        private Double _Rate;
        [Display(Name = "Rate/Debit Transaction")]
        public Double Rate
        {
            get
            {
                return _Rate;
            }
            set
            {
                this.SetValue(ref _Rate, value, "RateDebitTrans");
            }
        }

        private DateTime _FromDate;
        public DateTime FromDate { get; set; }
       

        private DateTime _ToDate;
        public DateTime ToDate { get; set; }
       

        private Int32 _TransactionNo;
        public Int32 TransactionNo { get; set; }
    }
}
