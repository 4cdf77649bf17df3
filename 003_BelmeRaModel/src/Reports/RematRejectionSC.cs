/*
 * One rejected remat request on the rejection report.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Mirrors PledgeRejectionSC property for property and type for type, except that CRRFNUMBER
    /// stands where that class has CPRFNUMBER, so code written for one fits the other once that
    /// name is changed. Each setter passes its backing field by ref and its own name via nameof to
    /// the inherited SetValue.
    /// </summary>
    public class RematRejectionSC : ModelBase<RematRejectionSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CREJECTEDBY; public string CREJECTEDBY { get { return _CREJECTEDBY; } set { SetValue(ref _CREJECTEDBY, value, nameof(CREJECTEDBY)); } }
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTIONDESC; public string CREJECTIONDESC { get { return _CREJECTIONDESC; } set { SetValue(ref _CREJECTIONDESC, value, nameof(CREJECTIONDESC)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// Held as a string, so reference numbers compare as text, where "100" sorts before "99".
        /// </summary>
        private string _CRRFNUMBER; public string CRRFNUMBER { get { return _CRRFNUMBER; } set { SetValue(ref _CRRFNUMBER, value, nameof(CRRFNUMBER)); } }
        /// <summary>
        /// Plain DateTime values, so an unset one reads as DateTime.MinValue. DREJECTDATE -
        /// DENTRYDATE on a row missing its entry date then gives hundreds of thousands of days
        /// rather than a real delay.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private DateTime _DREJECTDATE; public DateTime DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The quantity is double, while NTRANSACTION and NFIRMNUMBER are int and cap at
        /// 2,147,483,647.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
