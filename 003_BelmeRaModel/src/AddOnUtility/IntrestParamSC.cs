/*
 * Interest calculation on client balances: the request (firm, year, period, journal voucher date,
 * number, series and branch, narrations, offset account, the amount above which interest is charged,
 * whether GST is ignored and whether the run only displays) and, read back, one journal line per
 * account. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// One class serves both as the request and as each journal line read back, so request members
    /// and line members exist on every instance. Uses the same property pattern as the other models
    /// in this folder.
    /// </summary>
    public class IntrestParamSC : ModelBase<IntrestParamSC>
    {
        /// <summary>
        /// The firm number is an int and reads 0 if never set.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        /// <summary>
        /// This member is a plain string, so no fixed set of values is enforced here.
        /// </summary>
        private string _CUACT; public string CUACT { get { return _CUACT; } set { SetValue(ref _CUACT, value, nameof(CUACT)); } }
        /// <summary>
        /// The period bounds are non-nullable DateTime and read DateTime.MinValue if unset. Nothing
        /// here checks that the start is on or before the end.
        /// </summary>
        private DateTime _CDSTARTDATE; public DateTime CDSTARTDATE { get { return _CDSTARTDATE; } set { SetValue(ref _CDSTARTDATE, value, nameof(CDSTARTDATE)); } }
        private DateTime _CDENDDATE; public DateTime CDENDDATE { get { return _CDENDDATE; } set { SetValue(ref _CDENDDATE, value, nameof(CDENDDATE)); } }
        /// <summary>
        /// The JV date is a separate member from the period bounds, and no rule here ties it to
        /// them.
        /// </summary>
        private DateTime _CJVDATE; public DateTime CJVDATE { get { return _CJVDATE; } set { SetValue(ref _CJVDATE, value, nameof(CJVDATE)); } }
        /// <summary>
        /// Document number, series code and branch code are free strings that default to null.
        /// </summary>
        private string _CDOCNUMBER; public string CDOCNUMBER { get { return _CDOCNUMBER; } set { SetValue(ref _CDOCNUMBER, value, nameof(CDOCNUMBER)); } }
        private string _CSERIESCODE; public string CSERIESCODE { get { return _CSERIESCODE; } set { SetValue(ref _CSERIESCODE, value, nameof(CSERIESCODE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        /// <summary>
        /// The four narrations are separate strings; any joining into one text happens outside this
        /// class.
        /// </summary>
        private string _CNARRATION1; public string CNARRATION1 { get { return _CNARRATION1; } set { SetValue(ref _CNARRATION1, value, nameof(CNARRATION1)); } }
        private string _CNARRATION2; public string CNARRATION2 { get { return _CNARRATION2; } set { SetValue(ref _CNARRATION2, value, nameof(CNARRATION2)); } }
        private string _CNARRATION3; public string CNARRATION3 { get { return _CNARRATION3; } set { SetValue(ref _CNARRATION3, value, nameof(CNARRATION3)); } }
        private string _CNARRATION4; public string CNARRATION4 { get { return _CNARRATION4; } set { SetValue(ref _CNARRATION4, value, nameof(CNARRATION4)); } }
        /// <summary>
        /// This is the offset account for the request and the account of a returned journal line,
        /// on the same member.
        /// </summary>
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        /// <summary>
        /// The threshold is an int, so only whole amounts fit. Setting it from 1000.75 needs a cast
        /// that gives 1000.
        /// </summary>
        private int _NINTRESTABOVE; public int NINTRESTABOVE { get { return _NINTRESTABOVE; } set { SetValue(ref _NINTRESTABOVE, value, nameof(NINTRESTABOVE)); } }
        /// <summary>
        /// This is a bool, so it reads false unless set.
        /// </summary>
        private bool _IsIgnorGst; public bool IsIgnorGst { get { return _IsIgnorGst; } set { SetValue(ref _IsIgnorGst, value, nameof(IsIgnorGst)); } }
        /// <summary>
        /// The display-only switch is a string, not a bool, so the values it accepts are not fixed
        /// here.
        /// </summary>
        private string _COnlyDisplay; public string COnlyDisplay { get { return _COnlyDisplay; } set { SetValue(ref _COnlyDisplay, value, nameof(COnlyDisplay)); } }
        /// <summary>
        /// The members from here down describe a returned journal line.
        /// </summary>
        private string _CVOUCHERNUMBER; public string CVOUCHERNUMBER { get { return _CVOUCHERNUMBER; } set { SetValue(ref _CVOUCHERNUMBER, value, nameof(CVOUCHERNUMBER)); } }
        /// <summary>
        /// Debit and credit are double and default to 0, so a line carrying only a debit shows a
        /// credit of 0.
        /// </summary>
        private double _NDEBITAMOUNT; public double NDEBITAMOUNT { get { return _NDEBITAMOUNT; } set { SetValue(ref _NDEBITAMOUNT, value, nameof(NDEBITAMOUNT)); } }
        private double _NCREDITAMOUNT; public double NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        /// <summary>
        /// The debit/credit flag is text kept beside the two amounts. Nothing here derives it from
        /// which amount is non-zero.
        /// </summary>
        private string _CDEBITCREDIT; public string CDEBITCREDIT { get { return _CDEBITCREDIT; } set { SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT)); } }
        private string _CJVDESCRIPTION; public string CJVDESCRIPTION { get { return _CJVDESCRIPTION; } set { SetValue(ref _CJVDESCRIPTION, value, nameof(CJVDESCRIPTION)); } }
        /// <summary>
        /// The status is a free string with no set of values enforced here.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
