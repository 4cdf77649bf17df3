using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempDematImportSC : ImportBaseSC
    {

        string _CDRFNUMBER;

        [Display(Name = "DRF Number")]
        public string CDRFNUMBER
        {
            get { return _CDRFNUMBER; }
            set
            {
                SetValue(ref _CDRFNUMBER, value, "CDRFNUMBER");
            }
        }




        /// <summary>
        /// DateTime is a value type, so an entry date that is never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        DateTime _DENTRYDATE;

        [Display(Name = "Entry Date")]
        public DateTime DENTRYDATE
        {
            get { return _DENTRYDATE; }
            set
            {
                SetValue(ref _DENTRYDATE, value, "DENTRYDATE");
            }
        }



        string _CCLIENTBOID;

        [Display(Name = "Bo Id")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set
            {
                SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
            }
        }





        /// <summary>
        /// Like the entry date, an unset receipt date reads as DateTime.MinValue. Code that checks
        /// for a missing date has to compare against that value.
        /// </summary>
        DateTime _DDATEOFRECEIPT;

        [Display(Name = "Receipt Date")]
        public DateTime DDATEOFRECEIPT
        {
            get { return _DDATEOFRECEIPT; }
            set
            {
                SetValue(ref _DDATEOFRECEIPT, value, "DDATEOFRECEIPT");
            }
        }



        string _CISINCODE;

        [Display(Name = "ISIN ")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set
            {
                SetValue(ref _CISINCODE, value, "CISINCODE");
            }
        }



        /// <summary>
        /// Certificate numbers are strings, so leading zeros and any non-numeric characters are
        /// kept as they are. A from/to pair compared as strings sorts by text, not by number.
        /// </summary>
        string _CCERTIFICATENUMBER;

        [Display(Name = "From Certificate ")]
        public string CCERTIFICATENUMBER
        {
            get { return _CCERTIFICATENUMBER; }
            set
            {
                SetValue(ref _CCERTIFICATENUMBER, value, "CCERTIFICATENUMBER");
            }
        }



        string _CCERTIFICATENUMBERTO;

        [Display(Name = "To Certificate ")]
        public string CCERTIFICATENUMBERTO
        {
            get { return _CCERTIFICATENUMBERTO; }
            set
            {
                SetValue(ref _CCERTIFICATENUMBERTO, value, "CCERTIFICATENUMBERTO");
            }
        }




        /// <summary>
        /// Quantity is an int here, while the matching column in TempFIUImportSC is a double.
        /// Copying between the two needs a conversion.
        /// </summary>
        int _NQUANTITY;

        [Display(Name = "Quantity")]
        public int NQUANTITY
        {
            get { return _NQUANTITY; }
            set
            {
                SetValue(ref _NQUANTITY, value, "NQUANTITY");
            }
        }



        /// <summary>
        /// AutoGenerateField = false drops this column from grids that build their columns from the
        /// Display attributes. The value is still stored and readable.
        /// </summary>
        int _NTOTALQUANTITY;

        [Display(Name = "Total Qty", AutoGenerateField = false)]
        public int NTOTALQUANTITY
        {
            get { return _NTOTALQUANTITY; }
            set
            {
                SetValue(ref _NTOTALQUANTITY, value, "NTOTALQUANTITY");
            }
        }


        string _CFOLIONUMBER;

        [Display(Name = "Folio No")]
        public string CFOLIONUMBER
        {
            get { return _CFOLIONUMBER; }
            set
            {
                SetValue(ref _CFOLIONUMBER, value, "CFOLIONUMBER");
            }
        }



        /// <summary>
        /// Distinctive numbers are kept as strings, the same as the certificate range. This means
        /// values longer than a numeric type can hold are not cut short.
        /// </summary>
        string _CSTARTDISTINCTIVENO;

        [Display(Name = "Start Distinct No")]
        public string CSTARTDISTINCTIVENO
        {
            get { return _CSTARTDISTINCTIVENO; }
            set
            {
                SetValue(ref _CSTARTDISTINCTIVENO, value, "CSTARTDISTINCTIVENO");
            }
        }



        string _CENDDISTINCTIVENO;

        [Display(Name = "End Distinct No")]
        public string CENDDISTINCTIVENO
        {
            get { return _CENDDISTINCTIVENO; }
            set
            {
                SetValue(ref _CENDDISTINCTIVENO, value, "CENDDISTINCTIVENO");
            }
        }





        string _CREMARK;

        [Display(Name = "Remark ")]
        public string CREMARK
        {
            get { return _CREMARK; }
            set
            {
                SetValue(ref _CREMARK, value, "CREMARK");
            }
        }



        /// <summary>
        /// Status is free text with no set list of values in this class.
        /// </summary>
        string _CSTATUS;

        [Display(Name = "Status ")]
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
