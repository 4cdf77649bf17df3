/*
 * Holds one client's e-invoice details as a bindable record and defines plain classes shaped like
 * the invoice portal's reply. modeInvoiceDetailsSC stores each value in a private field through
 * SetValue from ModelBase, passing the property name as text. jsonReader wraps a success flag, a
 * message and a jsonData result, which carries the invoice number and date, supplier GSTIN,
 * acknowledgement, IRN, signed invoice, QR code and status. Every value, dates included, is a
 * string, so none of these types parses or checks a format.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// The class passes itself as ModelBase's type argument.
    /// </summary>
    public class modeInvoiceDetailsSC : ModelBase<modeInvoiceDetailsSC>
    {
        /// <summary>
        /// Unlike every other property here, the client name is an auto-property, so assigning it
        /// bypasses SetValue.
        /// </summary>
        public string CCLIENTNAME { get; set; }
        private string _CCLIENTBOID;
        private string _CINVOICENUMBER;
        private string _CACKNOWLEDGEMENTNUMBER;
        /// <summary>
        /// The acknowledgement and transaction dates are strings, so they keep whatever text they
        /// are given and sort as text rather than as dates.
        /// </summary>
        private string _CACKNOWLEDGEMENTDATE;
        private string _CINVOICEREFERENCENUMBER;
        private string _PSIGNEDINVOICE;
        private string _PSIGNEDQRCODE;
        private string _CSTATUS;
        private string _CIRN;
        private string _CDATEOFTRANSACTION;
        private string _CUNIQUEREFERENCENO;
        private string _CCLIENTCODE;
        private string _PQRCODE;
        private string _CERROR;
        public string CIRN
        {
            get { return _CIRN; }
            set { SetValue(ref _CIRN, value, "CIRN"); }
        }

        public string CUNIQUEREFERENCENO
        {
            get { return _CUNIQUEREFERENCENO; }
            set { SetValue(ref _CUNIQUEREFERENCENO, value, "CUNIQUEREFERENCENO"); }
        }

        public string PQRCODE
        {
            get { return _PQRCODE; }
            set { SetValue(ref _PQRCODE, value, "PQRCODE"); }
        }

        public string CERROR
        {
            get { return _CERROR; }
            set { SetValue(ref _CERROR, value, "CERROR"); }
        }

        public string CDATEOFTRANSACTION
        {
            get { return _CDATEOFTRANSACTION; }
            set { SetValue(ref _CDATEOFTRANSACTION, value, "CDATEOFTRANSACTION"); }
        }

        public string CCLIENTCODE
        {
            get { return _CCLIENTCODE; }
            set { SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE"); }
        }

        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        public string CINVOICENUMBER
        {
            get { return _CINVOICENUMBER; }
            set { SetValue(ref _CINVOICENUMBER, value, "CINVOICENUMBER"); }
        }

        public string CACKNOWLEDGEMENTNUMBER
        {
            get { return _CACKNOWLEDGEMENTNUMBER; }
            set { SetValue(ref _CACKNOWLEDGEMENTNUMBER, value, "CACKNOWLEDGEMENTNUMBER"); }
        }

        public string CINVOICEREFERENCENUMBER
        {
            get { return _CINVOICEREFERENCENUMBER; }
            set { SetValue(ref _CINVOICEREFERENCENUMBER, value, "CINVOICEREFERENCENUMBER"); }
        }

        public string PSIGNEDINVOICE
        {
            get { return _PSIGNEDINVOICE; }
            set { SetValue(ref _PSIGNEDINVOICE, value, "PSIGNEDINVOICE"); }
        }

        public string PSIGNEDQRCODE
        {
            get { return _PSIGNEDQRCODE; }
            set { SetValue(ref _PSIGNEDQRCODE, value, "PSIGNEDQRCODE"); }
        }

        public string CSTATUS
        {
            get { return _CSTATUS; }
            set { SetValue(ref _CSTATUS, value, "CSTATUS"); }
        }

        public string CACKNOWLEDGEMENTDATE
        {
            get { return _CACKNOWLEDGEMENTDATE; }
            set { SetValue(ref _CACKNOWLEDGEMENTDATE, value, "CACKNOWLEDGEMENTDATE"); }
        }

    }

    /// <summary>
    /// In this reply shape, success is a string rather than a bool, so callers test its text.
    /// result stays null until it is set.
    /// </summary>
    public class jsonReader
    {
        public string success { get; set; }
        public string message { get; set; }
        public jsonData result { get; set; }
    }
    /// <summary>
    /// These property names differ from those of modeInvoiceDetailsSC, for example AckNo against
    /// CACKNOWLEDGEMENTNUMBER. Values must therefore be copied member by member, not matched by
    /// name.
    /// </summary>
    public class jsonData
    {
        public string InvoiceNumber { get; set; }
        public string InvoiceDate { get; set; }
        public string SupplierGstin { get; set; }
        public string AckNo { get; set; }
        public string AckDt { get; set; }
        public string Irn { get; set; }
        public string SignedInvoice { get; set; }
        public string SignedQRCode { get; set; }
        public string Status { get; set; }
    }
}
