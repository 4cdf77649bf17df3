/*
 * Holds one unpledge request as it is loaded and edited: the pledge identifiers, the pledgor and
 * pledgee accounts, the security, quantities and values, and the pledge, unpledge and receipt
 * dates. Every property reads and writes a private backing field, and each write goes through the
 * base-class SetValue<T>. Most properties carry a Display name that matches the property name in
 * lower or upper case, while CPLEDGESUBCODE and DDATEOFRECEIPT carry none. Defaults are not
 * uniform: the firm number falls back when read, two dates start from DefaultValue.Date, and the
 * pledge and expiry dates may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class UnPledgeEditSC : ModelBase<UnPledgeEditSC>
    {
        #region Fields
        private int _NFIRMNUMBER;
        private long _NDPID;
        private DateTime _DTRANSACTIONDATE;
        private long _NSERIALNO;
        private long _NPLEDGESEQUENCENO;
        private string _CPLEDGORBOID;
        private string _CISINCODE;
        private string _CSECURITYTYPE;
        private string _CPLEDGEEBOID;
        private string _CAGREEMENTNO;
        private double _NQUANTITY;
        private double _NPLEDGEVALUE;
        private int _NSUBTRANSACTION;
        private string _CCLIENTNAME;
        private string _CISINSHORTNAME;
        private string _CPLEDGECODE;
        private string _CPLEDGETYPE;
        private string _CPLEDGESUBTYPE;
        /// <summary>
        /// Starts from DefaultValue.Date rather than default(DateTime), unlike _DTRANSACTIONDATE,
        /// so an unedited request carries that date until a caller sets one.
        /// </summary>
        private DateTime _DUnPledgeDate = DefaultValue.Date;
        private string _CINTERNALSLIPNO;
        private string _CREMARKS;
        /// <summary>
        /// The pledge date and the expiry date are nullable, so either may be absent; callers must
        /// check HasValue before reading Value.
        /// </summary>
        private DateTime? _DDATEOFPLEDGE;
        private DateTime? _DPLEDGEEXPDATE;
        private string _CPLEDGESUBCODE;
        /// <summary>
        /// Also preset to DefaultValue.Date, like the unpledge date.
        /// </summary>
        private DateTime _DDATEOFRECEIPT = DefaultValue.Date;
        private double _NOLDQUANTITY;

        #endregion

        #region Public Properties.

        /// <summary>
        /// A stored zero reads back as DefaultValue.FirmNumber, so setting 0 or never setting the
        /// value yields the default, while setting 12 yields 12. The setter still stores the raw
        /// value, so the field can hold 0 while the getter reports the default.
        /// </summary>
        public int NFIRMNUMBER { get { return (_NFIRMNUMBER == 0) ? DefaultValue.FirmNumber : _NFIRMNUMBER; } set { SetValue<int>(ref _NFIRMNUMBER, value); } }

        [Display(Name = "ndpid")]
        public long NDPID { get { return _NDPID; } set { SetValue<long>(ref _NDPID, value); } }

        [Display(Name = "dtransactiondate")]
        public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue<DateTime>(ref _DTRANSACTIONDATE, value); } }

        [Display(Name = "nserialno")]
        public long NSERIALNO { get { return _NSERIALNO; } set { SetValue<long>(ref _NSERIALNO, value); } }

        [Display(Name = "npledgesequenceno")]
        public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue<long>(ref _NPLEDGESEQUENCENO, value); } }



        [Display(Name = "cisincode")]
        public string CISINCODE { get { return _CISINCODE; } set { SetValue<string>(ref _CISINCODE, value); } }

        [Display(Name = "csecuritytype")]
        public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue<string>(ref _CSECURITYTYPE, value); } }

        [Display(Name = "cpledgeeboid")]
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue<string>(ref _CPLEDGEEBOID, value); } }

        [Display(Name = "cagreementno")]
        public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue<string>(ref _CAGREEMENTNO, value); } }

        /// <summary>
        /// NQUANTITY and NOLDQUANTITY are separate doubles; nothing in this class keeps one in step
        /// with the other or compares them.
        /// </summary>
        [Display(Name = "nquantity")]
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue<double>(ref _NQUANTITY, value); } }


        [Display(Name = "npledgevalue")]
        public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue<double>(ref _NPLEDGEVALUE, value); } }


        [Display(Name = "nsubtransaction")]
        public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue<int>(ref _NSUBTRANSACTION, value); } }

        [Display(Name = "cclientname")]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue<string>(ref _CCLIENTNAME, value); } }

        [Display(Name = "cisinshortname")]
        public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue<string>(ref _CISINSHORTNAME, value); } }

        [Display(Name = "cpledgecode")]
        public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue<string>(ref _CPLEDGECODE, value); } }

        [Display(Name = "CPLEDGETYPE")]
        public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue<string>(ref _CPLEDGETYPE, value); } }

        [Display(Name = "CPLEDGESUBTYPE")]
        public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue<string>(ref _CPLEDGESUBTYPE, value); } }

        /// <summary>
        /// This display name is a spaced label, unlike the column-style names on the other
        /// properties.
        /// </summary>
        [Display(Name = "UnPledge Date")]
        public DateTime DUnPledgeDate { get { return _DUnPledgeDate; } set { SetValue<DateTime>(ref _DUnPledgeDate, value); } }

        [Display(Name = "CINTERNALSLIPNO")]
        public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue<string>(ref _CINTERNALSLIPNO, value); } }

        [Display(Name = "CREMARKS")]
        public string CREMARKS { get { return _CREMARKS; } set { SetValue<string>(ref _CREMARKS, value); } }

        [Display(Name = "CPLEDGORBOID")]
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue<string>(ref _CPLEDGORBOID, value); } }

        [Display(Name = "DDATEOFPLEDGE")]
        public DateTime? DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue<DateTime?>(ref _DDATEOFPLEDGE, value); } }

        [Display(Name = "DPLEDGEEXPDATE")]
        public DateTime? DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue<DateTime?>(ref _DPLEDGEEXPDATE, value); } }

        /// <summary>
        /// These two properties have no Display attribute.
        /// </summary>
        public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue<string>(ref _CPLEDGESUBCODE, value); } }
        public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue<DateTime>(ref _DDATEOFRECEIPT, value); } }
        [Display(Name = "noldquantity")]
        public double NOLDQUANTITY { get { return _NOLDQUANTITY; } set { SetValue<double>(ref _NOLDQUANTITY, value); } }



        #endregion
    }
}
