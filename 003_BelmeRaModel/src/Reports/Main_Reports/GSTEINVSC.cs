/*
 * Holds one line of e-invoice data for a client bill. It carries a serial number, the branch and
 * its GST number, a product code, client identity, address and contact fields, several state
 * fields, the bill and invoice numbers, the period end date, the taxable amount, an item
 * description, and a rate and value for each tax. As in GSTTaxPayableSC, each setter passes its
 * backing field by ref to the inherited SetValue with the property name literal, and each getter
 * returns the field as stored. No member derives one value from another, so the row holds whatever
 * rates, values and states it is given.
 */
using Ionic.Zip;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// No constructor is declared, so a new row has null strings and amounts, 0 for NSRNO and
    /// nbillnumber, and DateTime.MinValue for DENDTRANSACTIONDATE.
    /// </summary>
    public class GSTEINVSC : ModelBase<GSTEINVSC>
    {
        /// <summary>
        /// NSRNO is a non-nullable long with no uniqueness check here, so two rows can share a
        /// serial, and an unset serial reads 0.
        /// </summary>
        long _NSRNO;
        [Display(Name = "NSRNO")]
        public long NSRNO
        {
            get { return _NSRNO; }
            set { SetValue<long>(ref _NSRNO, value, "NSRNO"); }
        }

        string _CBRANCHCODE;
        [Display(Name = "CBRANCHCODE")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue<string>(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }

        string _CBRANCHGST;
        [Display(Name = "CBRANCHGST")]
        public string CBRANCHGST
        {
            get { return _CBRANCHGST; }
            set { SetValue<string>(ref _CBRANCHGST, value, "CBRANCHGST"); }
        }

        string _CPRODUCTCODE;
        [Display(Name = "CPRODUCTCODE")]
        public string CPRODUCTCODE
        {
            get { return _CPRODUCTCODE; }
            set { SetValue<string>(ref _CPRODUCTCODE, value, "CPRODUCTCODE"); }
        }

        string _CCLIENTBOID;
        [Display(Name = "CCLIENTBOID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue<string>(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        string _CCLIENTNAME;
        [Display(Name = "CCLIENTNAME")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue<string>(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        /// <summary>
        /// The three address lines are kept as separate strings and nothing here joins or trims
        /// them, so a consumer building one address must allow for any of them being null.
        /// </summary>
        string _cclientaddress1;
        [Display(Name = "cclientaddress1")]
        public string cclientaddress1
        {
            get { return _cclientaddress1; }
            set { SetValue<string>(ref _cclientaddress1, value, "cclientaddress1"); }
        }

        string _cclientaddress2;
        [Display(Name = "cclientaddress2")]
        public string cclientaddress2
        {
            get { return _cclientaddress2; }
            set { SetValue<string>(ref _cclientaddress2, value, "cclientaddress2"); }
        }

        string _cclientaddress3;
        [Display(Name = "cclientaddress3")]
        public string cclientaddress3
        {
            get { return _cclientaddress3; }
            set { SetValue<string>(ref _cclientaddress3, value, "cclientaddress3"); }
        }

        string _CCLIENTCITY;
        [Display(Name = "CCLIENTCITY")]
        public string CCLIENTCITY
        {
            get { return _CCLIENTCITY; }
            set { SetValue<string>(ref _CCLIENTCITY, value, "CCLIENTCITY"); }
        }

        /// <summary>
        /// The state fields cclientstate, cclientbillstate, CCLBRSERVICESTATE and CCLIENTGSTNOSTATE
        /// are each set independently. None is filled from another, so they can disagree, and each
        /// is read for its own purpose.
        /// </summary>
        string _cclientstate;
        [Display(Name = "cclientstate")]
        public string cclientstate
        {
            get { return _cclientstate; }
            set { SetValue<string>(ref _cclientstate, value, "cclientstate"); }
        }

        string _cclientbillstate;
        [Display(Name = "cclientbillstate")]
        public string cclientbillstate
        {
            get { return _cclientbillstate; }
            set { SetValue<string>(ref _cclientbillstate, value, "cclientbillstate"); }
        }

        string _CCLBRSERVICESTATE;
        [Display(Name = "CCLBRSERVICESTATE")]
        public string CCLBRSERVICESTATE
        {
            get { return _CCLBRSERVICESTATE; }
            set { SetValue<string>(ref _CCLBRSERVICESTATE, value, "CCLBRSERVICESTATE"); }
        }

        /// <summary>
        /// PIN code, email and telephone are strings, so leading zeros survive and no format is
        /// checked here.
        /// </summary>
        string _CCLIENTPINCODE;
        [Display(Name = "CCLIENTPINCODE")]
        public string CCLIENTPINCODE
        {
            get { return _CCLIENTPINCODE; }
            set { SetValue<string>(ref _CCLIENTPINCODE, value, "CCLIENTPINCODE"); }
        }

        string _cemailaddress;
        [Display(Name = "cemailaddress")]
        public string cemailaddress
        {
            get { return _cemailaddress; }
            set { SetValue<string>(ref _cemailaddress, value, "cemailaddress"); }
        }

        string _cclienttelephoneno;
        [Display(Name = "cclienttelephoneno")]
        public string cclienttelephoneno
        {
            get { return _cclienttelephoneno; }
            set { SetValue<string>(ref _cclienttelephoneno, value, "cclienttelephoneno"); }
        }

        string _CCLIENTGSTNOSTATE;
        [Display(Name = "CCLIENTGSTNOSTATE")]
        public string CCLIENTGSTNOSTATE
        {
            get { return _CCLIENTGSTNOSTATE; }
            set { SetValue<string>(ref _CCLIENTGSTNOSTATE, value, "CCLIENTGSTNOSTATE"); }
        }

        string _CCLIENTGSTNO;
        [Display(Name = "CCLIENTGSTNO")]
        public string CCLIENTGSTNO
        {
            get { return _CCLIENTGSTNO; }
            set { SetValue<string>(ref _CCLIENTGSTNO, value, "CCLIENTGSTNO"); }
        }

        /// <summary>
        /// Property names mix cases: nbillnumber here, NBILLNUMBER in GSTTaxPayableSC. C# names are
        /// case-sensitive, so code that copies between the two row types must match each spelling
        /// exactly.
        /// </summary>
        long _nbillnumber;
        [Display(Name = "nbillnumber")]
        public long nbillnumber
        {
            get { return _nbillnumber; }
            set { SetValue<long>(ref _nbillnumber, value, "nbillnumber"); }
        }

        /// <summary>
        /// The invoice number is again a string while nbillnumber is a long, so joining rows on
        /// invoice number compares text.
        /// </summary>
        string _NGSTINVOICENUMBER;
        [Display(Name = "NGSTINVOICENUMBER")]
        public string NGSTINVOICENUMBER
        {
            get { return _NGSTINVOICENUMBER; }
            set { SetValue<string>(ref _NGSTINVOICENUMBER, value, "NGSTINVOICENUMBER"); }
        }

        /// <summary>
        /// Only the end of the transaction period is kept here, as a non-nullable DateTime that
        /// reads DateTime.MinValue when unset.
        /// </summary>
        DateTime _DENDTRANSACTIONDATE;
        [Display(Name = "DENDTRANSACTIONDATE")]
        public DateTime DENDTRANSACTIONDATE
        {
            get { return _DENDTRANSACTIONDATE; }
            set { SetValue<DateTime>(ref _DENDTRANSACTIONDATE, value, "DENDTRANSACTIONDATE"); }
        }

        /// <summary>
        /// NTAXABLEAMOUNT and every rate and value below are double?, so null and 0.0 differ.
        /// Lifted arithmetic gives null when either side is null: 50.0 * null is null.
        /// </summary>
        double? _NTAXABLEAMOUNT;
        [Display(Name = "NTAXABLEAMOUNT")]
        public double? NTAXABLEAMOUNT
        {
            get { return _NTAXABLEAMOUNT; }
            set { SetValue<double?>(ref _NTAXABLEAMOUNT, value, "NTAXABLEAMOUNT"); }
        }

        string _CITEMDESC;
        [Display(Name = "CITEMDESC")]
        public string CITEMDESC
        {
            get { return _CITEMDESC; }
            set { SetValue<string>(ref _CITEMDESC, value, "CITEMDESC"); }
        }

        /// <summary>
        /// The four rates are stored without being checked against each other or against
        /// NTAXABLEAMOUNT, so a row can hold an integrated rate alongside central and state rates.
        /// </summary>
        double? _Nigstpercent;
        [Display(Name = "Nigstpercent")]
        public double? Nigstpercent
        {
            get { return _Nigstpercent; }
            set { SetValue<double?>(ref _Nigstpercent, value, "Nigstpercent"); }
        }

        double? _Ncgstpercent;
        [Display(Name = "Ncgstpercent")]
        public double? Ncgstpercent
        {
            get { return _Ncgstpercent; }
            set { SetValue<double?>(ref _Ncgstpercent, value, "Ncgstpercent"); }
        }

        double? _Nsgstpercent;
        [Display(Name = "Nsgstpercent")]
        public double? Nsgstpercent
        {
            get { return _Nsgstpercent; }
            set { SetValue<double?>(ref _Nsgstpercent, value, "Nsgstpercent"); }
        }

        double? _Nugstpercent;
        [Display(Name = "Nugstpercent")]
        public double? Nugstpercent
        {
            get { return _Nugstpercent; }
            set { SetValue<double?>(ref _Nugstpercent, value, "Nugstpercent"); }
        }

        /// <summary>
        /// The four values are not computed from the rates. With NTAXABLEAMOUNT at 1000.0 and
        /// Ncgstpercent at 9, NCGSTVALUE holds whatever was set, not necessarily 90.0.
        /// </summary>
        double? _NCGSTVALUE;
        [Display(Name = "NCGSTVALUE")]
        public double? NCGSTVALUE
        {
            get { return _NCGSTVALUE; }
            set { SetValue<double?>(ref _NCGSTVALUE, value, "NCGSTVALUE"); }
        }

        double? _NSGSTVALUE;
        [Display(Name = "NSGSTVALUE")]
        public double? NSGSTVALUE
        {
            get { return _NSGSTVALUE; }
            set { SetValue<double?>(ref _NSGSTVALUE, value, "NSGSTVALUE"); }
        }

        double? _NUGSTVALUE;
        [Display(Name = "NUGSTVALUE")]
        public double? NUGSTVALUE
        {
            get { return _NUGSTVALUE; }
            set { SetValue<double?>(ref _NUGSTVALUE, value, "NUGSTVALUE"); }
        }

        /// <summary>
        /// NIGSTVALUE is the last field. A new field would take the same shape: a backing field, a
        /// Display name and a SetValue setter.
        /// </summary>
        double? _NIGSTVALUE;
        [Display(Name = "NIGSTVALUE")]
        public double? NIGSTVALUE
        {
            get { return _NIGSTVALUE; }
            set { SetValue<double?>(ref _NIGSTVALUE, value, "NIGSTVALUE"); }
        }
    }
}
