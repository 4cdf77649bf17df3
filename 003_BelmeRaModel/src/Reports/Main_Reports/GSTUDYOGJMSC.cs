/*
 * One GST upload row for a client bill in the layout used by DP 33300.
 */
using System;


namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Holds one upload row as a flat record with no behaviour: each property writes through the
    /// inherited SetValue with its own name from nameof, and no field is computed from another.
    /// Unlike GSTUDYOGBONANZASC, no field here is nullable. Every amount, rate and code therefore
    /// reads 0 until set, and both DateTime fields read DateTime.MinValue until set. Yes/no markers
    /// such as ISCANCELLEDINVOICE and most dates are kept as strings. The place of supply and
    /// receiver state code are doubles, so their text form can differ from what was supplied.
    /// </summary>
    public class GSTUDYOGJMSC : ModelBase<GSTUDYOGJMSC>
    {
        /// <summary>
        /// String fields start null, and the name each setter hands to SetValue comes from nameof,
        /// so renaming a property changes that string as well.
        /// </summary>
        private string _ACCOUNTCODEORHEAD; public string ACCOUNTCODEORHEAD { get { return _ACCOUNTCODEORHEAD; } set { SetValue(ref _ACCOUNTCODEORHEAD, value, nameof(ACCOUNTCODEORHEAD)); } }
        private string _ACCOUNTGROUPCODE; public string ACCOUNTGROUPCODE { get { return _ACCOUNTGROUPCODE; } set { SetValue(ref _ACCOUNTGROUPCODE, value, nameof(ACCOUNTGROUPCODE)); } }
        private string _ADDRESS1; public string ADDRESS1 { get { return _ADDRESS1; } set { SetValue(ref _ADDRESS1, value, nameof(ADDRESS1)); } }
        private string _ADDRESS2; public string ADDRESS2 { get { return _ADDRESS2; } set { SetValue(ref _ADDRESS2, value, nameof(ADDRESS2)); } }
        private string _ADDRESS3; public string ADDRESS3 { get { return _ADDRESS3; } set { SetValue(ref _ADDRESS3, value, nameof(ADDRESS3)); } }
        /// <summary>
        /// ADVANCEAMOUNT is a plain double, so an absent advance reads 0, the same as a real zero
        /// advance.
        /// </summary>
        private double _ADVANCEAMOUNT; public double ADVANCEAMOUNT { get { return _ADVANCEAMOUNT; } set { SetValue(ref _ADVANCEAMOUNT, value, nameof(ADVANCEAMOUNT)); } }
        /// <summary>
        /// The advance document date is a string, not a DateTime, so any format is accepted and two
        /// such dates compare as text: "10/01" orders before "9/01".
        /// </summary>
        private string _ADVANCEDOCUMENTDATE; public string ADVANCEDOCUMENTDATE { get { return _ADVANCEDOCUMENTDATE; } set { SetValue(ref _ADVANCEDOCUMENTDATE, value, nameof(ADVANCEDOCUMENTDATE)); } }
        private string _ADVANCEDOCUMENTNUMBER; public string ADVANCEDOCUMENTNUMBER { get { return _ADVANCEDOCUMENTNUMBER; } set { SetValue(ref _ADVANCEDOCUMENTNUMBER, value, nameof(ADVANCEDOCUMENTNUMBER)); } }
        private string _BANK_ACCOUNT_TYPE; public string BANK_ACCOUNT_TYPE { get { return _BANK_ACCOUNT_TYPE; } set { SetValue(ref _BANK_ACCOUNT_TYPE, value, nameof(BANK_ACCOUNT_TYPE)); } }
        private string _BANK_ADDRESS; public string BANK_ADDRESS { get { return _BANK_ADDRESS; } set { SetValue(ref _BANK_ADDRESS, value, nameof(BANK_ADDRESS)); } }
        /// <summary>
        /// Codes such as the MICR and IFSC values are strings, so leading zeros and letters are
        /// kept as supplied.
        /// </summary>
        private string _BANK_MICRCODE; public string BANK_MICRCODE { get { return _BANK_MICRCODE; } set { SetValue(ref _BANK_MICRCODE, value, nameof(BANK_MICRCODE)); } }
        private string _BANK_NAME; public string BANK_NAME { get { return _BANK_NAME; } set { SetValue(ref _BANK_NAME, value, nameof(BANK_NAME)); } }
        private string _BANK_RTGS_IFSC_NO; public string BANK_RTGS_IFSC_NO { get { return _BANK_RTGS_IFSC_NO; } set { SetValue(ref _BANK_RTGS_IFSC_NO, value, nameof(BANK_RTGS_IFSC_NO)); } }
        private string _CANCELLATIONBY; public string CANCELLATIONBY { get { return _CANCELLATIONBY; } set { SetValue(ref _CANCELLATIONBY, value, nameof(CANCELLATIONBY)); } }
        /// <summary>
        /// The cancellation, CDN, created, modified, data-update and file-generated dates are all
        /// strings; only INVOICEDATE and DATEOFDATAPULLING are DateTime.
        /// </summary>
        private string _CANCELLATIONDATE; public string CANCELLATIONDATE { get { return _CANCELLATIONDATE; } set { SetValue(ref _CANCELLATIONDATE, value, nameof(CANCELLATIONDATE)); } }
        private string _CDNDATE; public string CDNDATE { get { return _CDNDATE; } set { SetValue(ref _CDNDATE, value, nameof(CDNDATE)); } }
        private string _CDNNUMBER; public string CDNNUMBER { get { return _CDNNUMBER; } set { SetValue(ref _CDNNUMBER, value, nameof(CDNNUMBER)); } }
        private string _CDNTYPE; public string CDNTYPE { get { return _CDNTYPE; } set { SetValue(ref _CDNTYPE, value, nameof(CDNTYPE)); } }
        private string _CDNURINVOICETYPE; public string CDNURINVOICETYPE { get { return _CDNURINVOICETYPE; } set { SetValue(ref _CDNURINVOICETYPE, value, nameof(CDNURINVOICETYPE)); } }
        /// <summary>
        /// CESSAMOUNT, CGSTAMOUNT, IGSTAMOUNT and SGSTAMOUNT are plain doubles that start at 0; the
        /// class does not add them into INVOICEDOCUMENTVALUE or check them against TAXABLEVALUE and
        /// TAXRATE.
        /// </summary>
        private double _CESSAMOUNT; public double CESSAMOUNT { get { return _CESSAMOUNT; } set { SetValue(ref _CESSAMOUNT, value, nameof(CESSAMOUNT)); } }
        private double _CGSTAMOUNT; public double CGSTAMOUNT { get { return _CGSTAMOUNT; } set { SetValue(ref _CGSTAMOUNT, value, nameof(CGSTAMOUNT)); } }
        private string _CLIENTID; public string CLIENTID { get { return _CLIENTID; } set { SetValue(ref _CLIENTID, value, nameof(CLIENTID)); } }
        private string _CLIENT_ADDRESS; public string CLIENT_ADDRESS { get { return _CLIENT_ADDRESS; } set { SetValue(ref _CLIENT_ADDRESS, value, nameof(CLIENT_ADDRESS)); } }
        private string _CLIENT_PAN; public string CLIENT_PAN { get { return _CLIENT_PAN; } set { SetValue(ref _CLIENT_PAN, value, nameof(CLIENT_PAN)); } }
        private string _COUNTERPARTSUPPLIER; public string COUNTERPARTSUPPLIER { get { return _COUNTERPARTSUPPLIER; } set { SetValue(ref _COUNTERPARTSUPPLIER, value, nameof(COUNTERPARTSUPPLIER)); } }
        private string _COUNTERPARTYRECEIVER; public string COUNTERPARTYRECEIVER { get { return _COUNTERPARTYRECEIVER; } set { SetValue(ref _COUNTERPARTYRECEIVER, value, nameof(COUNTERPARTYRECEIVER)); } }
        private string _CREATEDBY; public string CREATEDBY { get { return _CREATEDBY; } set { SetValue(ref _CREATEDBY, value, nameof(CREATEDBY)); } }
        private string _CREATEDON; public string CREATEDON { get { return _CREATEDON; } set { SetValue(ref _CREATEDON, value, nameof(CREATEDON)); } }
        private string _DATAUPDATIONBY; public string DATAUPDATIONBY { get { return _DATAUPDATIONBY; } set { SetValue(ref _DATAUPDATIONBY, value, nameof(DATAUPDATIONBY)); } }
        private string _DATAUPDATIONDATE; public string DATAUPDATIONDATE { get { return _DATAUPDATIONDATE; } set { SetValue(ref _DATAUPDATIONDATE, value, nameof(DATAUPDATIONDATE)); } }
        /// <summary>
        /// Non-nullable DateTime: unset, it reads DateTime.MinValue, which a caller must treat as
        /// no date since null is not possible here.
        /// </summary>
        private DateTime _DATEOFDATAPULLING; public DateTime DATEOFDATAPULLING { get { return _DATEOFDATAPULLING; } set { SetValue(ref _DATEOFDATAPULLING, value, nameof(DATEOFDATAPULLING)); } }
        private string _DECRIPTIONOFSERVICE; public string DECRIPTIONOFSERVICE { get { return _DECRIPTIONOFSERVICE; } set { SetValue(ref _DECRIPTIONOFSERVICE, value, nameof(DECRIPTIONOFSERVICE)); } }
        private string _DESCRIPTION; public string DESCRIPTION { get { return _DESCRIPTION; } set { SetValue(ref _DESCRIPTION, value, nameof(DESCRIPTION)); } }
        private string _DIVISION; public string DIVISION { get { return _DIVISION; } set { SetValue(ref _DIVISION, value, nameof(DIVISION)); } }
        private string _ECOMOPERATORSGSTIN; public string ECOMOPERATORSGSTIN { get { return _ECOMOPERATORSGSTIN; } set { SetValue(ref _ECOMOPERATORSGSTIN, value, nameof(ECOMOPERATORSGSTIN)); } }
        private string _EMAIL; public string EMAIL { get { return _EMAIL; } set { SetValue(ref _EMAIL, value, nameof(EMAIL)); } }
        private string _EXPORTPORTCODE; public string EXPORTPORTCODE { get { return _EXPORTPORTCODE; } set { SetValue(ref _EXPORTPORTCODE, value, nameof(EXPORTPORTCODE)); } }
        private string _EXPORTTYPE; public string EXPORTTYPE { get { return _EXPORTTYPE; } set { SetValue(ref _EXPORTTYPE, value, nameof(EXPORTTYPE)); } }
        /// <summary>
        /// FILEGENERATED is a string rather than a bool, so its allowed values, and whether null
        /// counts as no, are left to the code that fills and reads it.
        /// </summary>
        private string _FILEGENERATED; public string FILEGENERATED { get { return _FILEGENERATED; } set { SetValue(ref _FILEGENERATED, value, nameof(FILEGENERATED)); } }
        private string _FILEGENERATEDBY; public string FILEGENERATEDBY { get { return _FILEGENERATEDBY; } set { SetValue(ref _FILEGENERATEDBY, value, nameof(FILEGENERATEDBY)); } }
        private string _FILEGENERATEDON; public string FILEGENERATEDON { get { return _FILEGENERATEDON; } set { SetValue(ref _FILEGENERATEDON, value, nameof(FILEGENERATEDON)); } }
        /// <summary>
        /// The two FLAG fields are strings rather than enums or bools, so the class accepts any
        /// text for them.
        /// </summary>
        private string _FLAGB2BB2C; public string FLAGB2BB2C { get { return _FLAGB2BB2C; } set { SetValue(ref _FLAGB2BB2C, value, nameof(FLAGB2BB2C)); } }
        private string _FLAGGSTR1ORGSTR2; public string FLAGGSTR1ORGSTR2 { get { return _FLAGGSTR1ORGSTR2; } set { SetValue(ref _FLAGGSTR1ORGSTR2, value, nameof(FLAGGSTR1ORGSTR2)); } }
        private string _GENERATEDBY; public string GENERATEDBY { get { return _GENERATEDBY; } set { SetValue(ref _GENERATEDBY, value, nameof(GENERATEDBY)); } }
        /// <summary>
        /// HSNSAC is a string, so a code with leading zeros keeps them.
        /// </summary>
        private string _HSNSAC; public string HSNSAC { get { return _HSNSAC; } set { SetValue(ref _HSNSAC, value, nameof(HSNSAC)); } }
        private double _IGSTAMOUNT; public double IGSTAMOUNT { get { return _IGSTAMOUNT; } set { SetValue(ref _IGSTAMOUNT, value, nameof(IGSTAMOUNT)); } }
        /// <summary>
        /// INVOICEDATE is one of the two DateTime fields; like DATEOFDATAPULLING it cannot be null,
        /// so an unset invoice date reads DateTime.MinValue.
        /// </summary>
        private DateTime _INVOICEDATE; public DateTime INVOICEDATE { get { return _INVOICEDATE; } set { SetValue(ref _INVOICEDATE, value, nameof(INVOICEDATE)); } }
        /// <summary>
        /// Stored as given, not computed from TAXABLEVALUE, NONTAXABLEVALUE and the tax amounts. A
        /// row with 1000 taxable, 90 and 90 of tax and a document value of 1500 is accepted
        /// unchanged, so consistency is up to whoever fills it.
        /// </summary>
        private double _INVOICEDOCUMENTVALUE; public double INVOICEDOCUMENTVALUE { get { return _INVOICEDOCUMENTVALUE; } set { SetValue(ref _INVOICEDOCUMENTVALUE, value, nameof(INVOICEDOCUMENTVALUE)); } }
        private string _INVOICENUMBER; public string INVOICENUMBER { get { return _INVOICENUMBER; } set { SetValue(ref _INVOICENUMBER, value, nameof(INVOICENUMBER)); } }
        private string _INVOICESUBTYPE; public string INVOICESUBTYPE { get { return _INVOICESUBTYPE; } set { SetValue(ref _INVOICESUBTYPE, value, nameof(INVOICESUBTYPE)); } }
        /// <summary>
        /// The IS fields are strings, not bools, so an equality test on them with == is an ordinal,
        /// case-sensitive comparison, and an unset field reads null, not false.
        /// </summary>
        private string _ISCANCELLEDINVOICE; public string ISCANCELLEDINVOICE { get { return _ISCANCELLEDINVOICE; } set { SetValue(ref _ISCANCELLEDINVOICE, value, nameof(ISCANCELLEDINVOICE)); } }
        private string _ISCOMPOSITETAXATIONPERSON; public string ISCOMPOSITETAXATIONPERSON { get { return _ISCOMPOSITETAXATIONPERSON; } set { SetValue(ref _ISCOMPOSITETAXATIONPERSON, value, nameof(ISCOMPOSITETAXATIONPERSON)); } }
        private string _ISEXEMPTED; public string ISEXEMPTED { get { return _ISEXEMPTED; } set { SetValue(ref _ISEXEMPTED, value, nameof(ISEXEMPTED)); } }
        private string _ISNILRATED; public string ISNILRATED { get { return _ISNILRATED; } set { SetValue(ref _ISNILRATED, value, nameof(ISNILRATED)); } }
        private string _ISPREGST; public string ISPREGST { get { return _ISPREGST; } set { SetValue(ref _ISPREGST, value, nameof(ISPREGST)); } }
        /// <summary>
        /// JMCOMPANY is an int, so it reads 0 when not set.
        /// </summary>
        private int _JMCOMPANY; public int JMCOMPANY { get { return _JMCOMPANY; } set { SetValue(ref _JMCOMPANY, value, nameof(JMCOMPANY)); } }
        private string _JMHOADDRESS; public string JMHOADDRESS { get { return _JMHOADDRESS; } set { SetValue(ref _JMHOADDRESS, value, nameof(JMHOADDRESS)); } }
        private string _JMHOADDRESS1; public string JMHOADDRESS1 { get { return _JMHOADDRESS1; } set { SetValue(ref _JMHOADDRESS1, value, nameof(JMHOADDRESS1)); } }
        private string _JMHOADDRESS2; public string JMHOADDRESS2 { get { return _JMHOADDRESS2; } set { SetValue(ref _JMHOADDRESS2, value, nameof(JMHOADDRESS2)); } }
        private string _JMPAN; public string JMPAN { get { return _JMPAN; } set { SetValue(ref _JMPAN, value, nameof(JMPAN)); } }
        private string _MOBILE; public string MOBILE { get { return _MOBILE; } set { SetValue(ref _MOBILE, value, nameof(MOBILE)); } }
        private string _MODIFIEDBY; public string MODIFIEDBY { get { return _MODIFIEDBY; } set { SetValue(ref _MODIFIEDBY, value, nameof(MODIFIEDBY)); } }
        private string _MODIFIEDON; public string MODIFIEDON { get { return _MODIFIEDON; } set { SetValue(ref _MODIFIEDON, value, nameof(MODIFIEDON)); } }
        /// <summary>
        /// NONTAXABLEVALUE is a plain double starting at 0, held apart from TAXABLEVALUE with no
        /// link between them.
        /// </summary>
        private double _NONTAXABLEVALUE; public double NONTAXABLEVALUE { get { return _NONTAXABLEVALUE; } set { SetValue(ref _NONTAXABLEVALUE, value, nameof(NONTAXABLEVALUE)); } }
        /// <summary>
        /// The original invoice, advance document, CDN and shipping bill references and their dates
        /// are all strings, so a row that never sets them leaves them null.
        /// </summary>
        private string _ORGINALINVOICENUMBER; public string ORGINALINVOICENUMBER { get { return _ORGINALINVOICENUMBER; } set { SetValue(ref _ORGINALINVOICENUMBER, value, nameof(ORGINALINVOICENUMBER)); } }
        private string _ORIGINALADVANCEDOCUMENTDATE; public string ORIGINALADVANCEDOCUMENTDATE { get { return _ORIGINALADVANCEDOCUMENTDATE; } set { SetValue(ref _ORIGINALADVANCEDOCUMENTDATE, value, nameof(ORIGINALADVANCEDOCUMENTDATE)); } }
        private string _ORIGINALADVANCEDOCUMENTNUMBER; public string ORIGINALADVANCEDOCUMENTNUMBER { get { return _ORIGINALADVANCEDOCUMENTNUMBER; } set { SetValue(ref _ORIGINALADVANCEDOCUMENTNUMBER, value, nameof(ORIGINALADVANCEDOCUMENTNUMBER)); } }
        private string _ORIGINALCDNDATE; public string ORIGINALCDNDATE { get { return _ORIGINALCDNDATE; } set { SetValue(ref _ORIGINALCDNDATE, value, nameof(ORIGINALCDNDATE)); } }
        private string _ORIGINALCDNNUMBER; public string ORIGINALCDNNUMBER { get { return _ORIGINALCDNNUMBER; } set { SetValue(ref _ORIGINALCDNNUMBER, value, nameof(ORIGINALCDNNUMBER)); } }
        private string _ORIGINALINVOICEDATE; public string ORIGINALINVOICEDATE { get { return _ORIGINALINVOICEDATE; } set { SetValue(ref _ORIGINALINVOICEDATE, value, nameof(ORIGINALINVOICEDATE)); } }
        private string _ORIGINALSHIPPINGBILLORBILLOFEXPORTDATE; public string ORIGINALSHIPPINGBILLORBILLOFEXPORTDATE { get { return _ORIGINALSHIPPINGBILLORBILLOFEXPORTDATE; } set { SetValue(ref _ORIGINALSHIPPINGBILLORBILLOFEXPORTDATE, value, nameof(ORIGINALSHIPPINGBILLORBILLOFEXPORTDATE)); } }
        private string _ORIGINALSHIPPINGBILLORBILLOFEXPORTNUMBER; public string ORIGINALSHIPPINGBILLORBILLOFEXPORTNUMBER { get { return _ORIGINALSHIPPINGBILLORBILLOFEXPORTNUMBER; } set { SetValue(ref _ORIGINALSHIPPINGBILLORBILLOFEXPORTNUMBER, value, nameof(ORIGINALSHIPPINGBILLORBILLOFEXPORTNUMBER)); } }
        /// <summary>
        /// PLACEOFSUPPLY is a double, so a code written as "07" is held as 7, and turning it back
        /// into text gives "7" unless the caller pads it.
        /// </summary>
        private double _PLACEOFSUPPLY; public double PLACEOFSUPPLY { get { return _PLACEOFSUPPLY; } set { SetValue(ref _PLACEOFSUPPLY, value, nameof(PLACEOFSUPPLY)); } }
        private string _PRODUCTCODE; public string PRODUCTCODE { get { return _PRODUCTCODE; } set { SetValue(ref _PRODUCTCODE, value, nameof(PRODUCTCODE)); } }
        private string _PURCHASEREMAIL; public string PURCHASEREMAIL { get { return _PURCHASEREMAIL; } set { SetValue(ref _PURCHASEREMAIL, value, nameof(PURCHASEREMAIL)); } }
        private string _PURCHASERGSTIN; public string PURCHASERGSTIN { get { return _PURCHASERGSTIN; } set { SetValue(ref _PURCHASERGSTIN, value, nameof(PURCHASERGSTIN)); } }
        private string _PURCHASERNAME; public string PURCHASERNAME { get { return _PURCHASERNAME; } set { SetValue(ref _PURCHASERNAME, value, nameof(PURCHASERNAME)); } }
        /// <summary>
        /// QUANTITY is an int: a fractional quantity must be cast, which truncates toward zero, so
        /// 2.7 becomes 2.
        /// </summary>
        private int _QUANTITY; public int QUANTITY { get { return _QUANTITY; } set { SetValue(ref _QUANTITY, value, nameof(QUANTITY)); } }
        private string _REASONFORCDN; public string REASONFORCDN { get { return _REASONFORCDN; } set { SetValue(ref _REASONFORCDN, value, nameof(REASONFORCDN)); } }
        private string _RECEIVERADDRESS; public string RECEIVERADDRESS { get { return _RECEIVERADDRESS; } set { SetValue(ref _RECEIVERADDRESS, value, nameof(RECEIVERADDRESS)); } }
        private string _RECEIVERNAME; public string RECEIVERNAME { get { return _RECEIVERNAME; } set { SetValue(ref _RECEIVERNAME, value, nameof(RECEIVERNAME)); } }
        /// <summary>
        /// RECEIVERSTATE is text while RECEIVERSTATECODE just below is a double; the two are stored
        /// independently and nothing here keeps them in step.
        /// </summary>
        private string _RECEIVERSTATE; public string RECEIVERSTATE { get { return _RECEIVERSTATE; } set { SetValue(ref _RECEIVERSTATE, value, nameof(RECEIVERSTATE)); } }
        /// <summary>
        /// Like PLACEOFSUPPLY, a double, so any leading zero in the code is lost once stored.
        /// </summary>
        private double _RECEIVERSTATECODE; public double RECEIVERSTATECODE { get { return _RECEIVERSTATECODE; } set { SetValue(ref _RECEIVERSTATECODE, value, nameof(RECEIVERSTATECODE)); } }
        /// <summary>
        /// REVERSECHARGEAPPLICABLE is another string marker, compared as text like the IS fields.
        /// </summary>
        private string _REVERSECHARGEAPPLICABLE; public string REVERSECHARGEAPPLICABLE { get { return _REVERSECHARGEAPPLICABLE; } set { SetValue(ref _REVERSECHARGEAPPLICABLE, value, nameof(REVERSECHARGEAPPLICABLE)); } }
        private double _SGSTAMOUNT; public double SGSTAMOUNT { get { return _SGSTAMOUNT; } set { SetValue(ref _SGSTAMOUNT, value, nameof(SGSTAMOUNT)); } }
        private string _SHIPPINGBILLORBILLOFEXPORTDATE; public string SHIPPINGBILLORBILLOFEXPORTDATE { get { return _SHIPPINGBILLORBILLOFEXPORTDATE; } set { SetValue(ref _SHIPPINGBILLORBILLOFEXPORTDATE, value, nameof(SHIPPINGBILLORBILLOFEXPORTDATE)); } }
        private string _SHIPPINGBILLORBILLOFEXPORTNUMBER; public string SHIPPINGBILLORBILLOFEXPORTNUMBER { get { return _SHIPPINGBILLORBILLOFEXPORTNUMBER; } set { SetValue(ref _SHIPPINGBILLORBILLOFEXPORTNUMBER, value, nameof(SHIPPINGBILLORBILLOFEXPORTNUMBER)); } }
        private string _STATE; public string STATE { get { return _STATE; } set { SetValue(ref _STATE, value, nameof(STATE)); } }
        private string _SUPPLIERADDRESS; public string SUPPLIERADDRESS { get { return _SUPPLIERADDRESS; } set { SetValue(ref _SUPPLIERADDRESS, value, nameof(SUPPLIERADDRESS)); } }
        private string _SUPPLIERNAME; public string SUPPLIERNAME { get { return _SUPPLIERNAME; } set { SetValue(ref _SUPPLIERNAME, value, nameof(SUPPLIERNAME)); } }
        private string _SYSTEMNAME; public string SYSTEMNAME { get { return _SYSTEMNAME; } set { SetValue(ref _SYSTEMNAME, value, nameof(SYSTEMNAME)); } }
        /// <summary>
        /// TAXABLEVALUE and TAXRATE are independent doubles: with TAXABLEVALUE 1000 and TAXRATE 18
        /// the row still accepts any tax amounts, since nothing here multiplies them.
        /// </summary>
        private double _TAXABLEVALUE; public double TAXABLEVALUE { get { return _TAXABLEVALUE; } set { SetValue(ref _TAXABLEVALUE, value, nameof(TAXABLEVALUE)); } }
        private string _TAXPAYERSDOCUMENTNUMBER; public string TAXPAYERSDOCUMENTNUMBER { get { return _TAXPAYERSDOCUMENTNUMBER; } set { SetValue(ref _TAXPAYERSDOCUMENTNUMBER, value, nameof(TAXPAYERSDOCUMENTNUMBER)); } }
        private string _TAXPAYERSGSTIN; public string TAXPAYERSGSTIN { get { return _TAXPAYERSGSTIN; } set { SetValue(ref _TAXPAYERSGSTIN, value, nameof(TAXPAYERSGSTIN)); } }
        /// <summary>
        /// Doubles hold binary fractions, so a rate or amount like 0.1 is stored approximately, and
        /// exact equality tests between computed and stored values can fail.
        /// </summary>
        private double _TAXRATE; public double TAXRATE { get { return _TAXRATE; } set { SetValue(ref _TAXRATE, value, nameof(TAXRATE)); } }
        private string _TELEPHONE; public string TELEPHONE { get { return _TELEPHONE; } set { SetValue(ref _TELEPHONE, value, nameof(TELEPHONE)); } }
        /// <summary>
        /// UNITOFMEASUREMENT is free text; the int QUANTITY above carries no unit of its own.
        /// </summary>
        private string _UNITOFMEASUREMENT; public string UNITOFMEASUREMENT { get { return _UNITOFMEASUREMENT; } set { SetValue(ref _UNITOFMEASUREMENT, value, nameof(UNITOFMEASUREMENT)); } }
    }
}
