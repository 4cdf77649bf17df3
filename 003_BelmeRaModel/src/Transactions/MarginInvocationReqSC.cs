/*
 * One margin invocation request: serial and sequence numbers, slip, setup date, pledgor and
 * pledgee, invocation codes, ISIN, quantity and value, agreement, maker, checker, status, remarks.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one invocation request, and every setter passes its own field and nameof name to
    /// SetValue. Strings start as null, numbers as 0 and the two dates as DateTime.MinValue.
    /// </summary>
    public class MarginInvocationReqSC : ModelBase<MarginInvocationReqSC>
    {
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        /// <summary>
        /// The pledge code and sub-code are strings and compare as text, so a leading zero is
        /// significant: "01" and "1" do not match.
        /// </summary>
        private string _CCDSLPLEDGECODE; public string CCDSLPLEDGECODE { get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, nameof(CCDSLPLEDGECODE)); } }
        private string _CCDSLPLEDGESUBCODE; public string CCDSLPLEDGESUBCODE { get { return _CCDSLPLEDGESUBCODE; } set { SetValue(ref _CCDSLPLEDGESUBCODE, value, nameof(CCDSLPLEDGESUBCODE)); } }
        /// <summary>
        /// Checker and maker are independent strings. This class does not compare them or require
        /// either to be set.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        /// <summary>
        /// The invocation code and sub-code are strings and follow the same text-comparison rule as
        /// the pledge codes above.
        /// </summary>
        private string _CINVOCATIONCODE; public string CINVOCATIONCODE { get { return _CINVOCATIONCODE; } set { SetValue(ref _CINVOCATIONCODE, value, nameof(CINVOCATIONCODE)); } }
        private string _CINVOCATIONSUBCODE; public string CINVOCATIONSUBCODE { get { return _CINVOCATIONSUBCODE; } set { SetValue(ref _CINVOCATIONSUBCODE, value, nameof(CINVOCATIONSUBCODE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGORBOIDNAME; public string CPLEDGORBOIDNAME { get { return _CPLEDGORBOIDNAME; } set { SetValue(ref _CPLEDGORBOIDNAME, value, nameof(CPLEDGORBOIDNAME)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        /// <summary>
        /// CSTATUSFLAG is a free string, so any test against a status value is an exact,
        /// case-sensitive text comparison unless the caller chooses otherwise.
        /// </summary>
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        /// <summary>
        /// Both dates are non-nullable, so an unset receipt or setup date reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DCONFISCATESETUPDATE; public DateTime DCONFISCATESETUPDATE { get { return _DCONFISCATESETUPDATE; } set { SetValue(ref _DCONFISCATESETUPDATE, value, nameof(DCONFISCATESETUPDATE)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        /// <summary>
        /// NCONAMOUNT, NPLEDGEVALUE and NQUANTITY are independent doubles. Each setter stores only
        /// its own field, so changing NQUANTITY leaves NPLEDGEVALUE as it was.
        /// </summary>
        private double _NCONAMOUNT; public double NCONAMOUNT { get { return _NCONAMOUNT; } set { SetValue(ref _NCONAMOUNT, value, nameof(NCONAMOUNT)); } }
        /// <summary>
        /// NPLEDGESEQUENCENO and NSERIALNO are long, matching MarginInvocationReqParam and
        /// MarginInvocationReqDetailsSC, so these keys copy between the three classes without
        /// casts.
        /// </summary>
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// NSUBTRANSACTION is int, and MarginPledgeISINSC holds it under the same name and type.
        /// </summary>
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// cunpledgedfrom is all lower-case, and nameof passes it to SetValue in that exact form.
        /// </summary>
        private string _cunpledgedfrom; public string cunpledgedfrom { get { return _cunpledgedfrom; } set { SetValue(ref _cunpledgedfrom, value, nameof(cunpledgedfrom)); } }
    }
}
