/*
 * Holds one row of a client's GST liability for a single bill as a bindable data object: client
 * identity fields, bill and invoice numbers, the transaction date range, amounts, a value and
 * percent pair for each tax share, and the sales-category strings. Each property reads a private
 * backing field. Each setter passes that field by ref to the inherited SetValue of ModelBase,
 * along with the property name as a string literal, so every write goes through one path. The
 * class computes nothing itself, so whatever fills it decides every value. The Display attributes
 * give each property a label for any consumer that reads them.
 */
using Ionic.Zip;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// No constructor is declared, so a new row starts with every field at its default: strings and
    /// amounts are null, NBILLNUMBER is 0, and both dates are DateTime.MinValue.
    /// </summary>
    public class GSTTaxPayableSC : ModelBase<GSTTaxPayableSC>
    {
        string _CCLIENTBOID;
        [Display(Name = "CCLIENTBOID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            // The name passed to SetValue is written out by hand. Renaming this property, or any
            // other, means changing its string too, or the two drift apart.
            set { SetValue<string>(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        string _CCLIENTNAME;
        [Display(Name = "CCLIENTNAME")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue<string>(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        string _CITPANNUMBER;
        [Display(Name = "CITPANNUMBER")]
        public string CITPANNUMBER
        {
            get { return _CITPANNUMBER; }
            set { SetValue<string>(ref _CITPANNUMBER, value, "CITPANNUMBER"); }
        }

        string _CLDCLIENTCODE;
        [Display(Name = "CLDCLIENTCODE")]
        public string CLDCLIENTCODE
        {
            get { return _CLDCLIENTCODE; }
            set { SetValue<string>(ref _CLDCLIENTCODE, value, "CLDCLIENTCODE"); }
        }

        string _CGSTNUMBER;
        [Display(Name = "CGSTNUMBER")]
        public string CGSTNUMBER
        {
            get { return _CGSTNUMBER; }
            set { SetValue<string>(ref _CGSTNUMBER, value, "CGSTNUMBER"); }
        }

        /// <summary>
        /// NBILLNUMBER is a non-nullable long, so a row that was never given a bill number reads 0,
        /// and 0 cannot be told apart from a missing number.
        /// </summary>
        long _NBILLNUMBER;
        [Display(Name = "NBILLNUMBER")]
        public long NBILLNUMBER
        {
            get { return _NBILLNUMBER; }
            set { SetValue<long>(ref _NBILLNUMBER, value, "NBILLNUMBER"); }
        }

        string _CCLBRSERVICESTATE;
        [Display(Name = "CCLBRSERVICESTATE")]
        public string CCLBRSERVICESTATE
        {
            get { return _CCLBRSERVICESTATE; }
            set { SetValue<string>(ref _CCLBRSERVICESTATE, value, "CCLBRSERVICESTATE"); }
        }

        string _CCLIENTSTATE;
        [Display(Name = "CCLIENTSTATE")]
        public string CCLIENTSTATE
        {
            get { return _CCLIENTSTATE; }
            set { SetValue<string>(ref _CCLIENTSTATE, value, "CCLIENTSTATE"); }
        }

        string _CCLIENTGSTNO;
        [Display(Name = "CCLIENTGSTNO")]
        public string CCLIENTGSTNO
        {
            get { return _CCLIENTGSTNO; }
            set { SetValue<string>(ref _CCLIENTGSTNO, value, "CCLIENTGSTNO"); }
        }

        /// <summary>
        /// Although it carries the same N prefix as the numeric fields, the invoice number is a
        /// string. Comparing or ordering it is textual, so "10" sorts before "9" unless padded.
        /// </summary>
        string _NGSTINVOICENUMBER;
        [Display(Name = "NGSTINVOICENUMBER")]
        public string NGSTINVOICENUMBER
        {
            get { return _NGSTINVOICENUMBER; }
            set { SetValue<string>(ref _NGSTINVOICENUMBER, value, "NGSTINVOICENUMBER"); }
        }

        /// <summary>
        /// Both period bounds are plain DateTime, not nullable, so an unset bound reads
        /// DateTime.MinValue and any range check against them sees that value.
        /// </summary>
        DateTime _DSTARTTRANSACTIONDATE;
        [Display(Name = "DSTARTTRANSACTIONDATE")]
        public DateTime DSTARTTRANSACTIONDATE
        {
            get { return _DSTARTTRANSACTIONDATE; }
            set { SetValue<DateTime>(ref _DSTARTTRANSACTIONDATE, value, "DSTARTTRANSACTIONDATE"); }
        }

        DateTime _DENDTRANSACTIONDATE;
        [Display(Name = "DENDTRANSACTIONDATE")]
        public DateTime DENDTRANSACTIONDATE
        {
            get { return _DENDTRANSACTIONDATE; }
            set { SetValue<DateTime>(ref _DENDTRANSACTIONDATE, value, "DENDTRANSACTIONDATE"); }
        }

        /// <summary>
        /// Every amount and rate from here on is double?, so null (no value) and 0.0 (a zero
        /// amount) stay distinct. The + operator lifts to null when either operand is null: 100.0 +
        /// null gives null. Totalling across rows therefore needs GetValueOrDefault or a null check
        /// first.
        /// </summary>
        double? _NTAXABLEAMOUNT;
        [Display(Name = "NTAXABLEAMOUNT")]
        public double? NTAXABLEAMOUNT
        {
            get { return _NTAXABLEAMOUNT; }
            set { SetValue<double?>(ref _NTAXABLEAMOUNT, value, "NTAXABLEAMOUNT"); }
        }

        double? _NNONTAXABLEAMOUNT;
        [Display(Name = "NNONTAXABLEAMOUNT")]
        public double? NNONTAXABLEAMOUNT
        {
            get { return _NNONTAXABLEAMOUNT; }
            set { SetValue<double?>(ref _NNONTAXABLEAMOUNT, value, "NNONTAXABLEAMOUNT"); }
        }

        double? _NDIFFCHG;
        [Display(Name = "NDIFFCHG")]
        public double? NDIFFCHG
        {
            get { return _NDIFFCHG; }
            set { SetValue<double?>(ref _NDIFFCHG, value, "NDIFFCHG"); }
        }

        double? _NBILLVALUE;
        [Display(Name = "NBILLVALUE")]
        public double? NBILLVALUE
        {
            get { return _NBILLVALUE; }
            set { SetValue<double?>(ref _NBILLVALUE, value, "NBILLVALUE"); }
        }

        /// <summary>
        /// Each tax share is a value and percent pair: central here, then state, union territory
        /// and integrated. Nothing checks a value against its percent of NTAXABLEAMOUNT, so a row
        /// with 9 percent on a taxable 100.0 can hold any NCGSTVALUE, not only 9.0.
        /// </summary>
        double? _NCGSTVALUE;
        [Display(Name = "NCGSTVALUE")]
        public double? NCGSTVALUE
        {
            get { return _NCGSTVALUE; }
            set { SetValue<double?>(ref _NCGSTVALUE, value, "NCGSTVALUE"); }
        }

        double? _NCGSTPERCENT;
        [Display(Name = "NCGSTPERCENT")]
        public double? NCGSTPERCENT
        {
            get { return _NCGSTPERCENT; }
            set { SetValue<double?>(ref _NCGSTPERCENT, value, "NCGSTPERCENT"); }
        }

        double? _NSGSTVALUE;
        [Display(Name = "NSGSTVALUE")]
        public double? NSGSTVALUE
        {
            get { return _NSGSTVALUE; }
            set { SetValue<double?>(ref _NSGSTVALUE, value, "NSGSTVALUE"); }
        }

        double? _NSGSTPERCENT;
        [Display(Name = "NSGSTPERCENT")]
        public double? NSGSTPERCENT
        {
            get { return _NSGSTPERCENT; }
            set { SetValue<double?>(ref _NSGSTPERCENT, value, "NSGSTPERCENT"); }
        }

        double? _NUGSTVALUE;
        [Display(Name = "NUGSTVALUE")]
        public double? NUGSTVALUE
        {
            get { return _NUGSTVALUE; }
            set { SetValue<double?>(ref _NUGSTVALUE, value, "NUGSTVALUE"); }
        }

        double? _NUGSTPERCENT;
        [Display(Name = "NUGSTPERCENT")]
        public double? NUGSTPERCENT
        {
            get { return _NUGSTPERCENT; }
            set { SetValue<double?>(ref _NUGSTPERCENT, value, "NUGSTPERCENT"); }
        }

        double? _NIGSTVALUE;
        [Display(Name = "NIGSTVALUE")]
        public double? NIGSTVALUE
        {
            get { return _NIGSTVALUE; }
            set { SetValue<double?>(ref _NIGSTVALUE, value, "NIGSTVALUE"); }
        }

        double? _NIGSTPERCENT;
        [Display(Name = "NIGSTPERCENT")]
        public double? NIGSTPERCENT
        {
            get { return _NIGSTPERCENT; }
            set { SetValue<double?>(ref _NIGSTPERCENT, value, "NIGSTPERCENT"); }
        }

        /// <summary>
        /// NSERVICETAXKERALAVALUE and its percent follow the same pairing and are likewise
        /// unchecked against the other shares.
        /// </summary>
        double? _NSERVICETAXKERALAVALUE;
        [Display(Name = "NSERVICETAXKERALAVALUE")]
        public double? NSERVICETAXKERALAVALUE
        {
            get { return _NSERVICETAXKERALAVALUE; }
            set { SetValue<double?>(ref _NSERVICETAXKERALAVALUE, value, "NSERVICETAXKERALAVALUE"); }
        }

        double? _NSERVICETAXKERALAPERCENT;
        [Display(Name = "NSERVICETAXKERALAPERCENT")]
        public double? NSERVICETAXKERALAPERCENT
        {
            get { return _NSERVICETAXKERALAPERCENT; }
            set { SetValue<double?>(ref _NSERVICETAXKERALAPERCENT, value, "NSERVICETAXKERALAPERCENT"); }
        }

        double? _nstampduty;
        [Display(Name = "_nstampduty")]
        public double? nstampduty
        {
            get { return _nstampduty; }
            set { SetValue<double?>(ref _nstampduty, value, "nstampduty"); }
        }

        /// <summary>
        /// B2B, B2CL and B2CS are separate free strings, one per sales category. Nothing here makes
        /// them exclusive, so a row can carry text in more than one.
        /// </summary>
        string _B2B;
        [Display(Name = "_B2B")]
        public string B2B
        {
            get { return _B2B; }
            set { SetValue<string>(ref _B2B, value, "B2B"); }
        }

        string _B2CL;
        [Display(Name = "_B2CL")]
        public string B2CL
        {
            get { return _B2CL; }
            set { SetValue<string>(ref _B2CL, value, "B2CL"); }
        }

        string _B2CS;
        [Display(Name = "_B2CS")]
        public string B2CS
        {
            get { return _B2CS; }
            set { SetValue<string>(ref _B2CS, value, "B2CS"); }
        }

        /// <summary>
        /// NGSTTOTAL is stored, not computed from the shares above, so changing a share leaves the
        /// total as it was.
        /// </summary>
        double? _NGSTTOTAL;
        [Display(Name = "_NGSTTOTAL")]
        public double? NGSTTOTAL
        {
            get { return _NGSTTOTAL; }
            set { SetValue<double?>(ref _NGSTTOTAL, value, "NGSTTOTAL"); }
        }

        string _CACKNOWLEDGEMENTNUMBER;
        [Display(Name = "_CACKNOWLEDGEMENTNUMBER")]
        public string CACKNOWLEDGEMENTNUMBER
        {
            get { return _CACKNOWLEDGEMENTNUMBER; }
            set { SetValue<string>(ref _CACKNOWLEDGEMENTNUMBER, value, "CACKNOWLEDGEMENTNUMBER"); }
        }
    }
}
