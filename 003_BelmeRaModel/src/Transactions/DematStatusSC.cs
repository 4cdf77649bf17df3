/*
 * One demat request's status row on the status screen: request, client, ISIN, quantities, rejection, RTA, maker/checker and courier details.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Fields are plain storage with no checks. Each setter hands the field by reference, the new
    /// value and the nameof-derived property name to the base class's SetValue, so code that writes
    /// a backing field directly bypasses that call.
    /// </summary>
    public class DematStatusSC : ModelBase<DematStatusSC>
    {
        /// <summary>
        /// DDRNSETUPDATE, DCLOSEDATE, DCOURIERDATE and DDATEOFRECEIPT are nullable, so an unset
        /// date stays null instead of becoming DateTime.MinValue. Readers must check HasValue or
        /// use GetValueOrDefault before doing date arithmetic.
        /// </summary>
        private DateTime? _DDRNSETUPDATE; public DateTime? DDRNSETUPDATE { get { return _DDRNSETUPDATE; } set { SetValue(ref _DDRNSETUPDATE, value, nameof(DDRNSETUPDATE)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private int _NDEMATREQUESTNUMBER; public int NDEMATREQUESTNUMBER { get { return _NDEMATREQUESTNUMBER; } set { SetValue(ref _NDEMATREQUESTNUMBER, value, nameof(NDEMATREQUESTNUMBER)); } }
        private DateTime? _DCLOSEDATE; public DateTime? DCLOSEDATE { get { return _DCLOSEDATE; } set { SetValue(ref _DCLOSEDATE, value, nameof(DCLOSEDATE)); } }
        /// <summary>
        /// NRTAID is int? here but a plain int on the destat certificate line, so copying from this
        /// row to that one needs a null check or a default.
        /// </summary>
        private int? _NRTAID; public int? NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CDEMATPENDINGSTATUS; public string CDEMATPENDINGSTATUS { get { return _CDEMATPENDINGSTATUS; } set { SetValue(ref _CDEMATPENDINGSTATUS, value, nameof(CDEMATPENDINGSTATUS)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The requested, accepted and rejected quantities are independent doubles, and nothing
        /// here keeps accepted plus rejected equal to requested. Exact equality tests on them can
        /// fail once fractional values are involved.
        /// </summary>
        private double _NDEMATREQQTY; public double NDEMATREQQTY { get { return _NDEMATREQQTY; } set { SetValue(ref _NDEMATREQQTY, value, nameof(NDEMATREQQTY)); } }
        private double _NDEMATACCEPTEDQTY; public double NDEMATACCEPTEDQTY { get { return _NDEMATACCEPTEDQTY; } set { SetValue(ref _NDEMATACCEPTEDQTY, value, nameof(NDEMATACCEPTEDQTY)); } }
        private double _NDEMATREJECTEDQTY; public double NDEMATREJECTEDQTY { get { return _NDEMATREJECTEDQTY; } set { SetValue(ref _NDEMATREJECTEDQTY, value, nameof(NDEMATREJECTEDQTY)); } }
        /// <summary>
        /// NNOOFCERTIFICATES is an int, unlike the quantity fields, so it holds whole counts only.
        /// </summary>
        private int _NNOOFCERTIFICATES; public int NNOOFCERTIFICATES { get { return _NNOOFCERTIFICATES; } set { SetValue(ref _NNOOFCERTIFICATES, value, nameof(NNOOFCERTIFICATES)); } }
        /// <summary>
        /// The rejection code and reason are separate strings, and this class keeps them in step
        /// neither with each other nor with the rejected quantity.
        /// </summary>
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTIONREASON; public string CREJECTIONREASON { get { return _CREJECTIONREASON; } set { SetValue(ref _CREJECTIONREASON, value, nameof(CREJECTIONREASON)); } }
        private string _CRTAFIRSTNAME; public string CRTAFIRSTNAME { get { return _CRTAFIRSTNAME; } set { SetValue(ref _CRTAFIRSTNAME, value, nameof(CRTAFIRSTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are ints here, while the demat help-list row stores
        /// NTRANSACTION as a long, so moving a value from that row into this one needs an explicit
        /// cast.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// NQUANTITY and NVALUE are further doubles beside the demat quantities, and this class
        /// derives neither from the others.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        private string _CDRNSTATUS; public string CDRNSTATUS { get { return _CDRNSTATUS; } set { SetValue(ref _CDRNSTATUS, value, nameof(CDRNSTATUS)); } }
        /// <summary>
        /// The courier code, name, consignee number and courier date are set one by one, so a row
        /// can hold any subset of them.
        /// </summary>
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
        private string _CCONSIGNEENO; public string CCONSIGNEENO { get { return _CCONSIGNEENO; } set { SetValue(ref _CCONSIGNEENO, value, nameof(CCONSIGNEENO)); } }
        private DateTime? _DCOURIERDATE; public DateTime? DCOURIERDATE { get { return _DCOURIERDATE; } set { SetValue(ref _DCOURIERDATE, value, nameof(DCOURIERDATE)); } }
        private DateTime? _DDATEOFRECEIPT; public DateTime? DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
    }
}
