/*
 * A client an SMS (or mail) goes to, with what the messages put in: BO id, mobile number (the mail
 * address for mails), name, serial and bill number, balance, amounts and quantity, ISIN name, and
 * the dates of closing, birth, execution and the first transaction.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Carries one recipient row as settable properties. Each property pairs a private backing
    /// field with a setter that hands the field, the new value and nameof of the property to
    /// SetValue from ModelBase, so renaming a property keeps the name passed along in step. Nothing
    /// here checks or converts values.
    /// </summary>
    public class SendSMSDetailsSC : ModelBase<SendSMSDetailsSC>
    {
        /// <summary>
        /// String properties start as null until set, so code that builds a message from them must
        /// allow for an absent value.
        /// </summary>
        private string _CBOID; public string CBOID { get { return _CBOID; } set { SetValue(ref _CBOID, value, nameof(CBOID)); } }
        private string _CMOBILENO; public string CMOBILENO { get { return _CMOBILENO; } set { SetValue(ref _CMOBILENO, value, nameof(CMOBILENO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NBAL is text, not a number like NCREDITAMOUNT or NBILLAMOUNT, so it keeps whatever
        /// formatting it was given and cannot be summed without parsing.
        /// </summary>
        private string _NBAL; public string NBAL { get { return _NBAL; } set { SetValue(ref _NBAL, value, nameof(NBAL)); } }
        /// <summary>
        /// Double properties start at 0 when never set, which cannot be told apart from a real zero
        /// amount or quantity.
        /// </summary>
        private double _NCREDITAMOUNT; public double NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null,
        /// and a check for an absent date has to compare against that.
        /// </summary>
        private DateTime _DACCLOSEDATE; public DateTime DACCLOSEDATE { get { return _DACCLOSEDATE; } set { SetValue(ref _DACCLOSEDATE, value, nameof(DACCLOSEDATE)); } }
        private DateTime _DDATEOFBIRTH; public DateTime DDATEOFBIRTH { get { return _DDATEOFBIRTH; } set { SetValue(ref _DDATEOFBIRTH, value, nameof(DDATEOFBIRTH)); } }
        private DateTime _DEXECDATE; public DateTime DEXECDATE { get { return _DEXECDATE; } set { SetValue(ref _DEXECDATE, value, nameof(DEXECDATE)); } }
        private DateTime _DSTARTTRANSACTIONDATE; public DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { SetValue(ref _DSTARTTRANSACTIONDATE, value, nameof(DSTARTTRANSACTIONDATE)); } }
        private string _CBONAME; public string CBONAME { get { return _CBONAME; } set { SetValue(ref _CBONAME, value, nameof(CBONAME)); } }
        private string _CMOBILENODETAIL; public string CMOBILENODETAIL { get { return _CMOBILENODETAIL; } set { SetValue(ref _CMOBILENODETAIL, value, nameof(CMOBILENODETAIL)); } }
        /// <summary>
        /// CSMSSTATUS and CSMSRESPONSE are plain strings, and nothing in the class limits what they
        /// may hold.
        /// </summary>
        private string _CSMSSTATUS; public string CSMSSTATUS { get { return _CSMSSTATUS; } set { SetValue(ref _CSMSSTATUS, value, nameof(CSMSSTATUS)); } }
        private string _CSMSRESPONSE; public string CSMSRESPONSE { get { return _CSMSRESPONSE; } set { SetValue(ref _CSMSRESPONSE, value, nameof(CSMSRESPONSE)); } }
        /// <summary>
        /// Like the other dates, DSENTDATE keeps whatever time of day it is given; nothing here
        /// truncates it.
        /// </summary>
        private DateTime _DSENTDATE; public DateTime DSENTDATE { get { return _DSENTDATE; } set { SetValue(ref _DSENTDATE, value, nameof(DSENTDATE)); } }
        private string _CSENDBY; public string CSENDBY { get { return _CSENDBY; } set { SetValue(ref _CSENDBY, value, nameof(CSENDBY)); } }
        private DateTime _DACOPENEDDATE; public DateTime DACOPENEDDATE { get { return _DACOPENEDDATE; } set { SetValue(ref _DACOPENEDDATE, value, nameof(DACOPENEDDATE)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private DateTime _DENDTRANSACTIONDATE; public DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { SetValue(ref _DENDTRANSACTIONDATE, value, nameof(DENDTRANSACTIONDATE)); } }
        /// <summary>
        /// NBILLAMOUNT is a double, so amounts such as 0.1 are held in binary floating point and
        /// may not add up to exact decimal totals.
        /// </summary>
        private double _NBILLAMOUNT; public double NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private DateTime _DCASHBANKDATE; public DateTime DCASHBANKDATE { get { return _DCASHBANKDATE; } set { SetValue(ref _DCASHBANKDATE, value, nameof(DCASHBANKDATE)); } }
        /// <summary>
        /// CRECEIPTCHEQUENO is kept as text, so leading zeros in a number survive.
        /// </summary>
        private string _CRECEIPTCHEQUENO; public string CRECEIPTCHEQUENO { get { return _CRECEIPTCHEQUENO; } set { SetValue(ref _CRECEIPTCHEQUENO, value, nameof(CRECEIPTCHEQUENO)); } }
    }
}
