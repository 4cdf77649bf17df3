/*
 * A client an SMS (or mail) goes to, with what the messages put in: BO id, mobile number (the mail
 * address for mails), name, serial and bill number, balance, amounts and quantity, ISIN name, and
 * the dates of closing, birth, execution and the first transaction.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    public class SendSMSDetailsSC : ModelBase<SendSMSDetailsSC>
    {
        private string _CBOID; public string CBOID { get { return _CBOID; } set { SetValue(ref _CBOID, value, nameof(CBOID)); } }
        private string _CMOBILENO; public string CMOBILENO { get { return _CMOBILENO; } set { SetValue(ref _CMOBILENO, value, nameof(CMOBILENO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _NBAL; public string NBAL { get { return _NBAL; } set { SetValue(ref _NBAL, value, nameof(NBAL)); } }
        private double _NCREDITAMOUNT; public double NCREDITAMOUNT { get { return _NCREDITAMOUNT; } set { SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private DateTime _DACCLOSEDATE; public DateTime DACCLOSEDATE { get { return _DACCLOSEDATE; } set { SetValue(ref _DACCLOSEDATE, value, nameof(DACCLOSEDATE)); } }
        private DateTime _DDATEOFBIRTH; public DateTime DDATEOFBIRTH { get { return _DDATEOFBIRTH; } set { SetValue(ref _DDATEOFBIRTH, value, nameof(DDATEOFBIRTH)); } }
        private DateTime _DEXECDATE; public DateTime DEXECDATE { get { return _DEXECDATE; } set { SetValue(ref _DEXECDATE, value, nameof(DEXECDATE)); } }
        private DateTime _DSTARTTRANSACTIONDATE; public DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { SetValue(ref _DSTARTTRANSACTIONDATE, value, nameof(DSTARTTRANSACTIONDATE)); } }
    }
}
