/*
 * Holds one imported confiscation record as a grid row. It carries client and pledgee account IDs,
 * the ISIN code and name, quantity, agreement number and status, each with a display label. Every
 * setter passes the new value, the backing field by reference and the property's own name as a
 * string to SetValue inherited from ImportBaseSC. A renamed property therefore needs its name
 * string renamed to match.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class MTFConfiscateImportSC : ImportBaseSC
    {
        /// <summary>
        /// Serial number is a double while the sequence number below is an int, so the two accept
        /// different numeric ranges and only the serial number can hold a fraction.
        /// </summary>
        private double _NSERIALNO;
        [Display(Name = "Serial No")]
        public double NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, "NSERIALNO"); } }

        private string _ctrantype;
        [Display(Name = "Transaction Type")]
        public string ctrantype { get { return _ctrantype; } set { SetValue(ref _ctrantype, value, "ctrantype"); } }

        private int _nsequenceno;
        [Display(Name = "Sequence No")]
        public int nsequenceno { get { return _nsequenceno; } set { SetValue(ref _nsequenceno, value, "nsequenceno"); } }

        private string _cclientboid;
        [Display(Name = "Client Boid")]
        public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, "cclientboid"); } }

        private string _cclientname;
        [Display(Name = "Client  Name")]
        public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value, "cclientname"); } }

        private string _cisincode;
        [Display(Name = "ISIN Code")]
        public string cisincode { get { return _cisincode; } set { SetValue(ref _cisincode, value, "cisincode"); } }

        private string _cisinname;
        [Display(Name = "ISIN Name")]
        public string cisinname { get { return _cisinname; } set { SetValue(ref _cisinname, value, "cisinname"); } }

        private string _cpledgeeboid;
        [Display(Name = "Pledgee Boid")]
        public string cpledgeeboid { get { return _cpledgeeboid; } set { SetValue(ref _cpledgeeboid, value, "cpledgeeboid"); } }

        /// <summary>
        /// Quantity is a double and is stored as given; nothing in this class checks that it is
        /// positive or whole.
        /// </summary>
        private double _nquantity;
        [Display(Name = "Quantity")]
        public double nquantity { get { return _nquantity; } set { SetValue(ref _nquantity, value, "nquantity"); } }

        private string _cagreementno;
        [Display(Name = "Agreement No")]
        public string cagreementno { get { return _cagreementno; } set { SetValue(ref _cagreementno, value, "cagreementno"); } }

        /// <summary>
        /// Status is free text; nothing here limits it to a fixed set of codes.
        /// </summary>
        private string _cstatus;
        [Display(Name = "Status")]
        public string cstatus { get { return _cstatus; } set { SetValue(ref _cstatus, value, "cstatus"); } }
    }
}
