/*
 * Holds one row of an imported list of ledger entries: firm number, voucher, transaction date,
 * account and branch codes, debit and credit amounts, cheque and bank details, description and two
 * status strings. Each property keeps its value in a private backing field, and each setter passes
 * the new value to the inherited SetValue together with the property's own name. Only the firm
 * number getter adds logic, substituting a default when nothing has been stored; every other
 * getter returns its field unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model;


namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Passes itself as ModelBase's type argument, and every setter below calls the inherited
    /// SetValue with a ref to its own backing field.
    /// </summary>
    public class CBIMPORTLISTSC : ModelBase<CBIMPORTLISTSC>
    {
        /// <summary>
        /// A stored 0 means no firm number has been given, and the NFIRMNUMBER getter treats it
        /// that way.
        /// </summary>
        private int _NFIRMNUMBER;
        private string _CVOUCHERNUMBER;
        private DateTime _DTRANSACTIONDATE;
        private string _CACCOUNTCODE;
        private string _CBRANCHCODE;
        /// <summary>
        /// Debit and credit are kept in two separate double fields rather than one signed amount,
        /// and CDEBITCREDIT is a third, independent string; nothing in this class keeps the three
        /// consistent with one another.
        /// </summary>
        private double _NDEBITAMOUNT;
        private double _NCREDITAMOUNT;
        private string _CDEBITCREDIT;
        private string _CCONTRAENTRY;
        private string _CFINANCIALYEAR;
        private string _CCHEQUENUMBER;
        private string _CRECEIPTPAYMENT;
        private string _CBANKCODE;
        private string _CBANKACCOUNTNUMBER;
        private string _CENTRYDESCRIPTION;
        private string _CSTATUS;
        private string _CSHOWSTATUS;

        /// <summary>
        /// Unlike most properties here, this one has no Display attribute.
        /// </summary>
        public int NFIRMNUMBER
        {
            // Falls back on read when the field is 0: with _NFIRMNUMBER at 0 the getter returns
            // DefaultValue.FirmNumber, and with 12 it returns 12. Because 0 is the marker for
            // unset, an explicit 0 can only be read back as 0 if the default is also 0.
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set
            {
                // Stores the raw value, 0 included, so the backing field still records whether a
                // firm number was ever set.
                SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER));
            }
        }

        [Display(Name = "CVOUCHERNUMBER")]
        public string CVOUCHERNUMBER
        {
            get { return _CVOUCHERNUMBER; }
            set
            {
                SetValue(ref _CVOUCHERNUMBER, value, nameof(CVOUCHERNUMBER));
            }
        }

        /// <summary>
        /// A DateTime cannot be null, so an entry whose date was never set reads as
        /// DateTime.MinValue.
        /// </summary>
        [Display(Name = "DTRANSACTIONDATE")]
        public DateTime DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE));
            }
        }


        [Display(Name = "CACCOUNTCODE")]
        public string CACCOUNTCODE
        {
            get { return _CACCOUNTCODE; }
            set
            {
                SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE));
            }
        }

        [Display(Name = "CBRANCHCODE")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set
            {
                SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE));
            }
        }

        [Display(Name = "NDEBITAMOUNT")]
        public double NDEBITAMOUNT
        {
            get { return _NDEBITAMOUNT; }
            set
            {
                SetValue(ref _NDEBITAMOUNT, value, nameof(NDEBITAMOUNT));
            }
        }

        [Display(Name = "NCREDITAMOUNT")]
        public double NCREDITAMOUNT
        {
            get { return _NCREDITAMOUNT; }
            set
            {
                SetValue(ref _NCREDITAMOUNT, value, nameof(NCREDITAMOUNT));
            }
        }

        [Display(Name = "CDEBITCREDIT")]
        public string CDEBITCREDIT
        {
            get { return _CDEBITCREDIT; }
            set
            {
                SetValue(ref _CDEBITCREDIT, value, nameof(CDEBITCREDIT));
            }
        }

        [Display(Name = "CCONTRAENTRY")]
        public string CCONTRAENTRY
        {
            get { return _CCONTRAENTRY; }
            set
            {
                SetValue(ref _CCONTRAENTRY, value, nameof(CCONTRAENTRY));
            }
        }

        [Display(Name = "CFINANCIALYEAR")]
        public string CFINANCIALYEAR
        {
            get { return _CFINANCIALYEAR; }
            set
            {
                SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR));
            }
        }

        [Display(Name = "CCHEQUENUMBER")]
        public string CCHEQUENUMBER
        {
            get { return _CCHEQUENUMBER; }
            set
            {
                SetValue(ref _CCHEQUENUMBER, value, nameof(CCHEQUENUMBER));
            }
        }

        [Display(Name = "CRECEIPTPAYMENT")]
        public string CRECEIPTPAYMENT
        {
            get { return _CRECEIPTPAYMENT; }
            set
            {
                SetValue(ref _CRECEIPTPAYMENT, value, nameof(CRECEIPTPAYMENT));
            }
        }

        [Display(Name = "CBANKCODE")]
        public string CBANKCODE
        {
            get { return _CBANKCODE; }
            set
            {
                SetValue(ref _CBANKCODE, value, nameof(CBANKCODE));
            }
        }

        [Display(Name = "CBANKACCOUNTNUMBER")]
        public string CBANKACCOUNTNUMBER
        {
            get { return _CBANKACCOUNTNUMBER; }
            set
            {
                SetValue(ref _CBANKACCOUNTNUMBER, value, nameof(CBANKACCOUNTNUMBER));
            }
        }

        [Display(Name = "CENTRYDESCRIPTION")]
        public string CENTRYDESCRIPTION
        {
            get { return _CENTRYDESCRIPTION; }
            set
            {
                SetValue(ref _CENTRYDESCRIPTION, value, nameof(CENTRYDESCRIPTION));
            }
        }

        [Display(Name = "CSTATUS")]
        public string CSTATUS
        {
            get { return _CSTATUS; }
            set
            {
                SetValue(ref _CSTATUS, value, nameof(CSTATUS));
            }
        }


        /// <summary>
        /// Has no Display attribute and is a separate field from CSTATUS, so setting one leaves the
        /// other unchanged.
        /// </summary>
        public string CSHOWSTATUS
        {
            get { return _CSHOWSTATUS; }
            set
            {
                SetValue(ref _CSHOWSTATUS, value, nameof(CSHOWSTATUS));
            }
        }



    }

}
