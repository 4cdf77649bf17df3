/*
 * Holds one row for the FIU import that joins transaction fields (date, rate, value, file name,
 * CDRCR, type, DIS reference, message) with the demat request fields also found in
 * TempDematImportSC. Every property writes through the inherited SetValue, passing its private
 * backing field by reference and a string name. Most labels repeat the raw property name and are
 * not readable text. Quantities are doubles here, where TempDematImportSC uses ints, so moving
 * values between the two classes needs a conversion.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempFIUImportSC : ImportBaseSC
    {
        /// <summary>
        /// DateTime cannot be null, so an unset transaction date reads as DateTime.MinValue.
        /// </summary>
        DateTime _DTRANSACTIONDATE;

        [Display(Name = "DTRANSACTIONDATE")]
        public DateTime DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");
            }
        }


        /// <summary>
        /// NRATE is a 32-bit whole number. Any fractional part of a rate assigned through a
        /// conversion is lost before it reaches this property.
        /// </summary>
        Int32 _NRATE;

        [Display(Name = "NRATE")]
        public Int32 NRATE
        {
            get { return _NRATE; }
            set
            {
                SetValue(ref _NRATE, value, "NRATE");
            }
        }

        /// <summary>
        /// The transaction value is a double, unlike the rate. Binary floating point cannot hold
        /// every decimal amount exactly.
        /// </summary>
        double _NTRANVALUE;

        [Display(Name = "NTRANVALUE")]
        public double NTRANVALUE
        {
            get { return _NTRANVALUE; }
            set
            {
                SetValue(ref _NTRANVALUE, value, "NTRANVALUE");
            }
        }




        /// <summary>
        /// The file name is stored on each row, so rows from different files can sit in one
        /// collection and still be told apart.
        /// </summary>
        string _CFILENAME;

        [Display(Name = "CFILENAME")]
        public string CFILENAME
        {
            get { return _CFILENAME; }
            set
            {
                SetValue(ref _CFILENAME, value, "CFILENAME");
            }
        }

        /// <summary>
        /// CDRCR is kept as free text, and this class does not check its content.
        /// </summary>
        string _CDRCR;

        [Display(Name = "CDRCR")]
        public string CDRCR
        {
            get { return _CDRCR; }
            set
            {
                SetValue(ref _CDRCR, value, "CDRCR");
            }
        }


        string _CTRANTYPE;

        [Display(Name = "CTRANTYPE")]
        public string CTRANTYPE
        {
            get { return _CTRANTYPE; }
            set
            {
                SetValue(ref _CTRANTYPE, value, "CTRANTYPE");
            }
        }



        string _CDISREFNO;

        [Display(Name = "CDISREFNO")]
        public string CDISREFNO
        {
            get { return _CDISREFNO; }
            set
            {
                SetValue(ref _CDISREFNO, value, "CDISREFNO");
            }
        }



        string _CMESSAGE;

        [Display(Name = "CMESSAGE")]
        public string CMESSAGE
        {
            get { return _CMESSAGE; }
            set
            {
                SetValue(ref _CMESSAGE, value, "CMESSAGE");
            }
        }





        string _CDRFNUMBER;

        [Display(Name = "CDRFNUMBER")]
        public string CDRFNUMBER
        {
            get { return _CDRFNUMBER; }
            set
            {
                SetValue(ref _CDRFNUMBER, value, "CDRFNUMBER");
            }
        }


        /// <summary>
        /// This is one of three non-nullable DateTime fields in the class. Each one defaults to
        /// DateTime.MinValue when it is not set.
        /// </summary>
        DateTime _DENTRYDATE;

        [Display(Name = "DENTRYDATE")]
        public DateTime DENTRYDATE
        {
            get { return _DENTRYDATE; }
            set
            {
                SetValue(ref _DENTRYDATE, value, "DENTRYDATE");
            }
        }


        string _CCLIENTBOID;

        [Display(Name = "CCLIENTBOID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set
            {
                SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
            }
        }


        DateTime _DDATEOFRECEIPT;

        [Display(Name = "DDATEOFRECEIPT")]
        public DateTime DDATEOFRECEIPT
        {
            get { return _DDATEOFRECEIPT; }
            set
            {
                SetValue(ref _DDATEOFRECEIPT, value, "DDATEOFRECEIPT");
            }
        }

        string _CISINCODE;

        [Display(Name = "CISINCODE")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set
            {
                SetValue(ref _CISINCODE, value, "CISINCODE");
            }
        }


        /// <summary>
        /// The certificate range uses strings at both ends, the same as the demat row, so leading
        /// zeros are kept.
        /// </summary>
        string _CCERTIFICATENUMBER;

        [Display(Name = "CCERTIFICATENUMBER")]
        public string CCERTIFICATENUMBER
        {
            get { return _CCERTIFICATENUMBER; }
            set
            {
                SetValue(ref _CCERTIFICATENUMBER, value, "CCERTIFICATENUMBER");
            }
        }


        string _CCERTIFICATENUMBERTO;

        [Display(Name = "CCERTIFICATENUMBERTO")]
        public string CCERTIFICATENUMBERTO
        {
            get { return _CCERTIFICATENUMBERTO; }
            set
            {
                SetValue(ref _CCERTIFICATENUMBERTO, value, "CCERTIFICATENUMBERTO");
            }
        }


        /// <summary>
        /// A double quantity can hold fractional values, which the int quantity in
        /// TempDematImportSC cannot.
        /// </summary>
        double _NQUANTITY;

        [Display(Name = "NTOTALQUANTITY")]
        public double NQUANTITY
        {
            get { return _NQUANTITY; }
            set
            {
                SetValue(ref _NQUANTITY, value, "NQUANTITY");
            }
        }




        double _NTOTALQUANTITY;

        [Display(Name = "NTOTALQUANTITY", AutoGenerateField = false)]
        public double NTOTALQUANTITY
        {
            get { return _NTOTALQUANTITY; }
            set
            {
                SetValue(ref _NTOTALQUANTITY, value, "NTOTALQUANTITY");
            }
        }

        string _CFOLIONUMBER;

        [Display(Name = "CFOLIONUMBER")]
        public string CFOLIONUMBER
        {
            get { return _CFOLIONUMBER; }
            set
            {
                SetValue(ref _CFOLIONUMBER, value, "CFOLIONUMBER");
            }
        }


        /// <summary>
        /// The distinctive number range has readable labels, unlike most columns here. It is stored
        /// as strings so long numbers are kept whole.
        /// </summary>
        string _CSTARTDISTINCTIVENO;

        [Display(Name = "Start Distinctive No")]
        public string CSTARTDISTINCTIVENO
        {
            get { return _CSTARTDISTINCTIVENO; }
            set
            {
                SetValue(ref _CSTARTDISTINCTIVENO, value, "CSTARTDISTINCTIVENO");
            }
        }



        string _CENDDISTINCTIVENO;

        [Display(Name = "End Distinctive No")]
        public string CENDDISTINCTIVENO
        {
            get { return _CENDDISTINCTIVENO; }
            set
            {
                SetValue(ref _CENDDISTINCTIVENO, value, "CENDDISTINCTIVENO");
            }
        }



        string _CREMARK;

        [Display(Name = "CREMARK")]
        public string CREMARK
        {
            get { return _CREMARK; }
            set
            {
                SetValue(ref _CREMARK, value, "CREMARK");
            }
        }



        /// <summary>
        /// Status is free text. Nothing in this class limits it to a set of values.
        /// </summary>
        string _CSTATUS;

        [Display(Name = "CSTATUS")]
        public string CSTATUS
        {
            get { return _CSTATUS; }
            set
            {
                SetValue(ref _CSTATUS, value, "CSTATUS");
            }
        }
    }
}
