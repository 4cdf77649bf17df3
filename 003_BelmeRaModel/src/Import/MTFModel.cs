/*
 * Defines two bindable records for margin trading imports, one for pledge rows and one for
 * unpledge rows. Both carry the same fields: serial number, transaction type, sequence number,
 * client account ID and name, security code and name, pledgee account ID, quantity, agreement
 * number and status. Each field is stored in a private field through SetValue from ImportBaseSC.
 * Apart from the class name, the only difference is the serial number's label, "Serial no" for
 * pledges and "PRF No" for unpledges, so the two classes stay alike only if they are edited
 * together.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class MTFPledgeImportSC : ImportBaseSC
    {
        private double _NSERIALNO;
        /// <summary>
        /// A double keeps whole serial numbers exact only up to 2^53. The sequence number below is
        /// an int, which is exact but capped at 2,147,483,647.
        /// </summary>
        [Display(Name = "Serial no")]
        public double NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value); } }

        private string _ctrantype;
        /// <summary>
        /// The transaction type is free text, and neither class checks it against its own pledge or
        /// unpledge role.
        /// </summary>
        [Display(Name = "Transaction Type")]
        public string ctrantype { get { return _ctrantype; } set { SetValue(ref _ctrantype, value); } }

        private int _nsequenceno;
        [Display(Name = "Sequence No")]
        public int nsequenceno { get { return _nsequenceno; } set { SetValue(ref _nsequenceno, value); } }

        private string _cclientboid;
        [Display(Name = "Client Boid")]
        public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value); } }

        private string _cclientname;
        [Display(Name = "Client  Name")]
        public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value); } }

        private string _cisincode;
        [Display(Name = "ISIN Code")]
        public string cisincode { get { return _cisincode; } set { SetValue(ref _cisincode, value); } }

        private string _cisinname;
        [Display(Name = "ISIN Name")]
        public string cisinname { get { return _cisinname; } set { SetValue(ref _cisinname, value); } }

        private string _cpledgeeboid;
        [Display(Name = "Pledgee Boid")]
        public string cpledgeeboid { get { return _cpledgeeboid; } set { SetValue(ref _cpledgeeboid, value); } }

        /// <summary>
        /// The quantity is a double with no range check, so zero, negative or fractional values are
        /// kept as set.
        /// </summary>
        private double _nquantity;
        [Display(Name = "Quantity")]
        public double nquantity { get { return _nquantity; } set { SetValue(ref _nquantity, value); } }
        private string _cagreementno;
        [Display(Name = "Agreement No")]
        public string cagreementno { get { return _cagreementno; } set { SetValue(ref _cagreementno, value); } }

        /// <summary>
        /// Status here is the lower-case cstatus, while the margin pledge records use CSTATUS. Code
        /// that maps by exact name must follow each class's spelling.
        /// </summary>
        private string _cstatus;
        [Display(Name = "Status")]
        public string cstatus { get { return _cstatus; } set { SetValue(ref _cstatus, value); } }
    }
    public class MTFUnpledgeImportSC : ImportBaseSC
    {
        private double _NSERIALNO;
        /// <summary>
        /// This is the same member as the pledge class's NSERIALNO, labelled "PRF No" here.
        /// </summary>
        [Display(Name = "PRF No")]
        public double NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value); } }

        private string _ctrantype;
        [Display(Name = "Transaction Type")]
        public string ctrantype { get { return _ctrantype; } set { SetValue(ref _ctrantype, value); } }


        /// <summary>
        /// An int sequence number holds at most 2,147,483,647, whereas the unpledge and
        /// confiscation records use a long for their sequence numbers.
        /// </summary>
        private int _nsequenceno;
        [Display(Name = "Sequence No")]
        public int nsequenceno { get { return _nsequenceno; } set { SetValue(ref _nsequenceno, value); } }

        private string _cclientboid;
        [Display(Name = "Client Boid")]
        public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value); } }

        private string _cclientname;
        [Display(Name = "Client  Name")]
        public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value); } }

        private string _cisincode;
        [Display(Name = "ISIN Code")]
        public string cisincode { get { return _cisincode; } set { SetValue(ref _cisincode, value); } }

        private string _cisinname;
        [Display(Name = "ISIN Name")]
        public string cisinname { get { return _cisinname; } set { SetValue(ref _cisinname, value); } }

        private string _cpledgeeboid;
        [Display(Name = "Pledgee Boid")]
        public string cpledgeeboid { get { return _cpledgeeboid; } set { SetValue(ref _cpledgeeboid, value); } }

        private double _nquantity;
        [Display(Name = "Quantity")]
        public double nquantity { get { return _nquantity; } set { SetValue(ref _nquantity, value); } }

        private string _cagreementno;
        [Display(Name = "Agreement No")]
        public string cagreementno { get { return _cagreementno; } set { SetValue(ref _cagreementno, value); } }

        private string _cstatus;
        [Display(Name = "Status")]
        public string cstatus { get { return _cstatus; } set { SetValue(ref _cstatus, value); } }
    }

}
