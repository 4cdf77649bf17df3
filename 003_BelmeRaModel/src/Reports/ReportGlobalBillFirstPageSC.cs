/*
 * Holds one row of a client's bill first page: client and branch identity, fee code, bill and
 * invoice numbers, billing period, bill value, GST amounts and percentages, stamp duty and several
 * totals. Each value has a private backing field and a public property whose setter passes that
 * field by ref, with its nameof name, to SetValue inherited from
 * ModelBase<ReportGlobalBillFirstPageSC>, so every assignment goes through that one base method.
 * Only NTOTAL is computed here. Every other value, including the other totals, holds whatever the
 * caller assigned, and no setter in this class validates, rounds or updates another field.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The class passes its own type as the ModelBase type argument, the same pattern the other
    /// report records use, so the base class is typed to this record.
    /// </summary>
    public class ReportGlobalBillFirstPageSC : ModelBase<ReportGlobalBillFirstPageSC>
    {
        private string _CCLIENTBOID;
        [Display(Name = "Bo Id")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            // The field goes by ref so SetValue can assign it. nameof keeps the name passed to
            // SetValue equal to the property name if the property is renamed, which a string
            // literal would not.
            set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); }
        }
        private int _NFIRMNUMBER;
        [Display(Name = "Firm")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); }
        }
        private string _CBRANCHCODE;
        [Display(Name = "Branch")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); }
        }
        private string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); }
        }
        private int _NFEESCODE;
        [Display(Name = "Fees Code")]
        public int NFEESCODE
        {
            get { return _NFEESCODE; }
            set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); }
        }
        private string _CFEESDESCRIPTION;
        [Display(Name = "Fees Description")]
        public string CFEESDESCRIPTION
        {
            get { return _CFEESDESCRIPTION; }
            set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); }
        }
        /// <summary>
        /// This is a separate value from CCLIENTBOID with its own backing field, yet both carry the
        /// display label "Bo Id". Code that finds columns by label rather than by property name
        /// cannot tell the two apart, and setting one never changes the other.
        /// </summary>
        private string _CCLIENTBOID1;
        [Display(Name = "Bo Id")]
        public string CCLIENTBOID1
        {
            get { return _CCLIENTBOID1; }
            set { SetValue(ref _CCLIENTBOID1, value, nameof(CCLIENTBOID1)); }
        }
        /// <summary>
        /// This is the base amount that NTOTAL adds the four GST component amounts to.
        /// </summary>
        private double _NBILLVALUE;
        [Display(Name = "Bill Value")]
        public double NBILLVALUE
        {
            get { return _NBILLVALUE; }
            set { SetValue(ref _NBILLVALUE, value, nameof(NBILLVALUE)); }
        }
        private string _CBILLNUMBER;
        [Display(Name = "Bill Number")]
        public string CBILLNUMBER
        {
            get { return _CBILLNUMBER; }
            set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); }
        }
        /// <summary>
        /// The bill date is held twice, as text here and as DateTime in DBILLDATE, under the same
        /// label. The two are independent fields, so a caller that sets only one leaves the other
        /// at null or DateTime.MinValue.
        /// </summary>
        private string _CDBILLDATE;
        [Display(Name = "Bill Date")]
        public string CDBILLDATE
        {
            get { return _CDBILLDATE; }
            set { SetValue(ref _CDBILLDATE, value, nameof(CDBILLDATE)); }
        }
        private DateTime _DBILLDATE;
        [Display(Name = "Bill Date")]
        public DateTime DBILLDATE
        {
            get { return _DBILLDATE; }
            set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); }
        }
        /// <summary>
        /// The billing period's start and end are held only as strings, so nothing here parses them
        /// or checks that the start comes before the end.
        /// </summary>
        private string _CDSTARTTRANSACTIONDATE;
        [Display(Name = "Start Transaction Date")]
        public string CDSTARTTRANSACTIONDATE
        {
            get { return _CDSTARTTRANSACTIONDATE; }
            set { SetValue(ref _CDSTARTTRANSACTIONDATE, value, nameof(CDSTARTTRANSACTIONDATE)); }
        }
        private string _CDENDTRANSACTIONDATE;
        [Display(Name = "End Transaction Date")]
        public string CDENDTRANSACTIONDATE
        {
            get { return _CDENDTRANSACTIONDATE; }
            set { SetValue(ref _CDENDTRANSACTIONDATE, value, nameof(CDENDTRANSACTIONDATE)); }
        }
        /// <summary>
        /// NBILLAMOUNT is stored apart from NBILLVALUE, and NTOTAL reads only NBILLVALUE. Changing
        /// this amount does not move NTOTAL.
        /// </summary>
        private double _NBILLAMOUNT;
        [Display(Name = "Bill Amount")]
        public double NBILLAMOUNT
        {
            get { return _NBILLAMOUNT; }
            set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); }
        }
        private string _CBRANCHNAME;
        [Display(Name = "Branch Name")]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); }
        }
        private string _CDPSTATUSDESCRIPTION;
        [Display(Name = "DP Status")]
        public string CDPSTATUSDESCRIPTION
        {
            get { return _CDPSTATUSDESCRIPTION; }
            set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); }
        }
        /// <summary>
        /// NDIFFCHG is not part of NTOTAL; any differential charge has to be added by whatever code
        /// builds the report totals.
        /// </summary>
        private double _NDIFFCHG;
        [Display(Name = "Diff Charge")]
        public double NDIFFCHG
        {
            get { return _NDIFFCHG; }
            set { SetValue(ref _NDIFFCHG, value, nameof(NDIFFCHG)); }
        }
        private string _CFAMILYNAME;
        [Display(Name = "Family Name")]
        public string CFAMILYNAME
        {
            get { return _CFAMILYNAME; }
            set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); }
        }
        /// <summary>
        /// The four GST component amounts, central, state, integrated and union territory, are all
        /// summed into NTOTAL. Any that do not apply to a bill should stay at 0 so they add
        /// nothing.
        /// </summary>
        private double _NCGSTSTAX;
        [Display(Name = "NCGSTSTAX")]
        public double NCGSTSTAX
        {
            get { return _NCGSTSTAX; }
            set { SetValue(ref _NCGSTSTAX, value, nameof(NCGSTSTAX)); }
        }
        private double _NSGSTSTAX;
        [Display(Name = "NSGSTSTAX")]
        public double NSGSTSTAX
        {
            get { return _NSGSTSTAX; }
            set { SetValue(ref _NSGSTSTAX, value, nameof(NSGSTSTAX)); }
        }
        private double _NIGSTSTAX;
        [Display(Name = "NIGSTSTAX")]
        public double NIGSTSTAX
        {
            get { return _NIGSTSTAX; }
            set { SetValue(ref _NIGSTSTAX, value, nameof(NIGSTSTAX)); }
        }

        private double _NUGSTSTAX;
        [Display(Name = "NUGSTSTAX")]
        public double NUGSTSTAX
        {
            get { return _NUGSTSTAX; }
            set { SetValue(ref _NUGSTSTAX, value, nameof(NUGSTSTAX)); }
        }
        private string _CGSTINNUMBER;
        [Display(Name = "CGSTINNUMBER")]
        public string CGSTINNUMBER
        {
            get { return _CGSTINNUMBER; }
            set { SetValue(ref _CGSTINNUMBER, value, nameof(CGSTINNUMBER)); }
        }
        private string _CPLACEOFSERVICE;
        [Display(Name = "CPLACEOFSERVICE")]
        public string CPLACEOFSERVICE
        {
            get { return _CPLACEOFSERVICE; }
            set { SetValue(ref _CPLACEOFSERVICE, value, nameof(CPLACEOFSERVICE)); }
        }
        /// <summary>
        /// The percentages are stored beside the tax amounts but are never used to work them out
        /// here. A 9% NCGSTPERCENT does not set NCGSTSTAX, so the caller must keep each rate and
        /// its amount consistent.
        /// </summary>
        private double _NCGSTPERCENT;
        [Display(Name = "NCGSTPERCENT")]
        public double NCGSTPERCENT
        {
            get { return _NCGSTPERCENT; }
            set { SetValue(ref _NCGSTPERCENT, value, nameof(NCGSTPERCENT)); }
        }
        private double _NSGSTPERCENT;
        [Display(Name = "NSGSTPERCENT")]
        public double NSGSTPERCENT
        {
            get { return _NSGSTPERCENT; }
            set { SetValue(ref _NSGSTPERCENT, value, nameof(NSGSTPERCENT)); }
        }
        private double _NIGSTPERCENT;
        [Display(Name = "NIGSTPERCENT")]
        public double NIGSTPERCENT
        {
            get { return _NIGSTPERCENT; }
            set { SetValue(ref _NIGSTPERCENT, value, nameof(NIGSTPERCENT)); }
        }
        private double _NUGSTPERCENT;
        [Display(Name = "NUGSTPERCENT")]
        public double NUGSTPERCENT
        {
            get { return _NUGSTPERCENT; }
            set { SetValue(ref _NUGSTPERCENT, value, nameof(NUGSTPERCENT)); }
        }
        /// <summary>
        /// NTOTAL has no backing field and no setter; it is recomputed on every read and never
        /// passes through SetValue. Example: NBILLVALUE 100, NCGSTSTAX 9, NSGSTSTAX 9, NIGSTSTAX 0
        /// and NUGSTSTAX 0 give 118. NSTAMPDUTY, NSERVICETAXKERALA and NDIFFCHG are not included.
        /// </summary>
        public double NTOTAL
        {
            get { return NBILLVALUE + NCGSTSTAX + NSGSTSTAX + NUGSTSTAX + NIGSTSTAX; }
        }
        private string _CCLIENTSERVICESTATE;
        [Display(Name = "CCLIENTSERVICESTATE")]
        public string CCLIENTSERVICESTATE
        {
            get { return _CCLIENTSERVICESTATE; }
            set { SetValue(ref _CCLIENTSERVICESTATE, value, nameof(CCLIENTSERVICESTATE)); }
        }
        private string _CCLIENTGSTNO;
        [Display(Name = "CCLIENTGSTNO")]
        public string CCLIENTGSTNO
        {
            get { return _CCLIENTGSTNO; }
            set { SetValue(ref _CCLIENTGSTNO, value, nameof(CCLIENTGSTNO)); }
        }

        /// <summary>
        /// These lower-case names are kept exactly as they are, and each property's name is also
        /// its display label.
        /// </summary>
        private string _coblcclientstate;
        [Display(Name = "coblcclientstate")]
        public string coblcclientstate
        {
            get { return _coblcclientstate; }
            set { SetValue(ref _coblcclientstate, value, nameof(coblcclientstate)); }
        }
        private string _cgstservicestatenumber;
        [Display(Name = "cgstservicestatenumber")]
        public string cgstservicestatenumber
        {
            get { return _cgstservicestatenumber; }
            set { SetValue(ref _cgstservicestatenumber, value, nameof(cgstservicestatenumber)); }
        }
        private long _nserviceaccode;
        [Display(Name = "nserviceaccode")]
        public long nserviceaccode
        {
            get { return _nserviceaccode; }
            set { SetValue(ref _nserviceaccode, value, nameof(nserviceaccode)); }
        }
        /// <summary>
        /// The invoice number is held both as long and as string. The two are independent fields,
        /// so neither is derived from the other when one is set.
        /// </summary>
        private long _ninvoicenumber;
        [Display(Name = "ninvoicenumber")]
        public long ninvoicenumber
        {
            get { return _ninvoicenumber; }
            set { SetValue(ref _ninvoicenumber, value, nameof(ninvoicenumber)); }
        }
        private string _cinvoicenumber;
        [Display(Name = "cinvoicenumber")]
        public string cinvoicenumber
        {
            get { return _cinvoicenumber; }
            set { SetValue(ref _cinvoicenumber, value, nameof(cinvoicenumber)); }
        }
        private string _CSACDESC;
        [Display(Name = "CSACDESC")]
        public string CSACDESC
        {
            get { return _CSACDESC; }
            set { SetValue(ref _CSACDESC, value, nameof(CSACDESC)); }
        }
        /// <summary>
        /// Balance is labelled "Bill Diff" and is a stored value like the totals below it. Nothing
        /// here derives it from the bill amounts.
        /// </summary>
        private double _Balance;
        [Display(Name = "Bill Diff")]
        public double Balance
        {
            get { return _Balance; }
            set { SetValue(ref _Balance, value, nameof(Balance)); }
        }
        /// <summary>
        /// Unlike NTOTAL, these totals are plain stored values set by the caller. ntotalbillamt,
        /// ntotdiff and ntotnetbill all carry the label "Total Bill", so only their property names
        /// tell them apart.
        /// </summary>
        private double _ntotbill;
        [Display(Name = "Bill Total")]
        public double ntotbill
        {
            get { return _ntotbill; }
            set { SetValue(ref _ntotbill, value, nameof(ntotbill)); }
        }
        private double _ntotalbillamt;
        [Display(Name = "Total Bill")]
        public double ntotalbillamt
        {
            get { return _ntotalbillamt; }
            set { SetValue(ref _ntotalbillamt, value, nameof(ntotalbillamt)); }
        }
        private double _ntotdiff;
        [Display(Name = "Total Bill")]
        public double ntotdiff
        {
            get { return _ntotdiff; }
            set { SetValue(ref _ntotdiff, value, nameof(ntotdiff)); }
        }
        private double _ntotnetbill;
        [Display(Name = "Total Bill")]
        public double ntotnetbill
        {
            get { return _ntotnetbill; }
            set { SetValue(ref _ntotnetbill, value, nameof(ntotnetbill)); }
        }
        /// <summary>
        /// This numeric bill number is independent of the string CBILLNUMBER, although both carry
        /// the label "Bill Number".
        /// </summary>
        private long _nbillnumber;
        [Display(Name = "Bill Number")]
        public long nbillnumber
        {
            get { return _nbillnumber; }
            set { SetValue(ref _nbillnumber, value, nameof(nbillnumber)); }
        }
        /// <summary>
        /// The percentage and amount of this extra tax are held independently of each other, and
        /// neither one is part of NTOTAL.
        /// </summary>
        private double _NSERVICETAXKERALAPERCENT;
        [Display(Name = "NSERVICETAXKERALAPERCENT")]
        public double NSERVICETAXKERALAPERCENT
        {
            get { return _NSERVICETAXKERALAPERCENT; }
            set { SetValue(ref _NSERVICETAXKERALAPERCENT, value, nameof(NSERVICETAXKERALAPERCENT)); }
        }
        private double _NSERVICETAXKERALA;
        [Display(Name = "NSERVICETAXKERALA")]
        public double NSERVICETAXKERALA
        {
            get { return _NSERVICETAXKERALA; }
            set { SetValue(ref _NSERVICETAXKERALA, value, nameof(NSERVICETAXKERALA)); }
        }
        /// <summary>
        /// Stamp duty is stored separately and is left out of NTOTAL, so any total that should
        /// include it must add it explicitly.
        /// </summary>
        private double _NSTAMPDUTY;
        [Display(Name = "Stamp Duty ")]
        public double NSTAMPDUTY
        {
            get { return _NSTAMPDUTY; }
            set { SetValue(ref _NSTAMPDUTY, value, nameof(NSTAMPDUTY)); }
        }
        /// <summary>
        /// The getter returns the stored array itself, not a copy, so changing its bytes changes
        /// this record's content without any call to the setter or SetValue.
        /// </summary>
        private byte[] _PSIGNEDQRCODE;
        [Display(Name = "qrcode")]
        public byte[] PSIGNEDQRCODE
        {
            get { return _PSIGNEDQRCODE; }
            set { SetValue(ref _PSIGNEDQRCODE, value, nameof(PSIGNEDQRCODE)); }
        }
        /// <summary>
        /// The acknowledgement number is held as plain text; nothing here checks its format.
        /// </summary>
        private string _CACKNOWLEDGEMENTNUMBER;
        [Display(Name = "CACKNOWLEDGEMENTNUMBER")]
        public string CACKNOWLEDGEMENTNUMBER
        {
            get { return _CACKNOWLEDGEMENTNUMBER; }
            set { SetValue(ref _CACKNOWLEDGEMENTNUMBER, value, nameof(CACKNOWLEDGEMENTNUMBER)); }
        }
    }
}
