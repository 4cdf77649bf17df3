/*
 * One voucher line read from a cash/bank excel import: date, account, branch, receipt/payment code, amount,
 * contra, year, cheque, bank, remark and status.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One voucher line from the excel sheet, stored field by field. This class checks nothing, so
    /// the date, amount and codes are whatever the reader set, and the import outcome goes in the
    /// inherited CRECORDSTATUS and CREMARKS.
    /// </summary>
    public class ImportCashBankExcelSC : ImportBaseSC
    {
        /// <summary>
        /// A non-nullable DateTime, so a line whose date was never set reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CRPCODE; public string CRPCODE { get { return _CRPCODE; } set { SetValue(ref _CRPCODE, value, nameof(CRPCODE)); } }
        /// <summary>
        /// A double. This class applies no sign or range rule, so a negative or zero amount is
        /// stored as given.
        /// </summary>
        private double _NAMOUNT; public double NAMOUNT { get { return _NAMOUNT; } set { SetValue(ref _NAMOUNT, value, nameof(NAMOUNT)); } }
        private string _CCONTRA; public string CCONTRA { get { return _CCONTRA; } set { SetValue(ref _CCONTRA, value, nameof(CCONTRA)); } }
        /// <summary>
        /// The financial year is text, not a number or date, so its format is not checked here.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CCHEQUENO; public string CCHEQUENO { get { return _CCHEQUENO; } set { SetValue(ref _CCHEQUENO, value, nameof(CCHEQUENO)); } }
        private string _CDIVIDENDBANKCODE; public string CDIVIDENDBANKCODE { get { return _CDIVIDENDBANKCODE; } set { SetValue(ref _CDIVIDENDBANKCODE, value, nameof(CDIVIDENDBANKCODE)); } }
        private string _CBANKACCOUNTNUMBER; public string CBANKACCOUNTNUMBER { get { return _CBANKACCOUNTNUMBER; } set { SetValue(ref _CBANKACCOUNTNUMBER, value, nameof(CBANKACCOUNTNUMBER)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        /// <summary>
        /// CSTATUS and CREMARK are separate from the inherited CRECORDSTATUS and CREMARKS, and each
        /// pair is set on its own.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
