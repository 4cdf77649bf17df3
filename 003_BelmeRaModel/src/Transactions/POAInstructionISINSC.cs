/*
 * One ISIN line of a POA instruction (also a row of a successful CSV import).
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one ISIN line of a POA instruction. Several members share name and type with other
    /// models: CCMIDBOID, CCMIDNAME, CSETTLEMENTYEAR and NSETTLEMENTNUMBER with POAInstructionSC;
    /// CCMID with POAClientDetailsSC; and CINSTPAYMENTMODE and CINSTPAYMENTDESC with
    /// POAInstructionPaymentModeSC. Values therefore copy across by plain assignment. All
    /// properties use the inherited SetValue with nameof.
    /// </summary>
    public class POAInstructionISINSC : ModelBase<POAInstructionISINSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The quantity is a double, so fractional quantities are stored, with binary rounding on
        /// decimal fractions.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CCMIDBOID; public string CCMIDBOID { get { return _CCMIDBOID; } set { SetValue(ref _CCMIDBOID, value, nameof(CCMIDBOID)); } }
        private string _CCMIDNAME; public string CCMIDNAME { get { return _CCMIDNAME; } set { SetValue(ref _CCMIDNAME, value, nameof(CCMIDNAME)); } }
        private string _CNSDLDPID; public string CNSDLDPID { get { return _CNSDLDPID; } set { SetValue(ref _CNSDLDPID, value, nameof(CNSDLDPID)); } }
        private string _CNSDLCLIENTID; public string CNSDLCLIENTID { get { return _CNSDLCLIENTID; } set { SetValue(ref _CNSDLCLIENTID, value, nameof(CNSDLCLIENTID)); } }
        private string _CUCCEXCHANGEID; public string CUCCEXCHANGEID { get { return _CUCCEXCHANGEID; } set { SetValue(ref _CUCCEXCHANGEID, value, nameof(CUCCEXCHANGEID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        /// <summary>
        /// CIdentifier is mixed-case, and nameof passes it to SetValue exactly as spelled.
        /// </summary>
        private string _CIdentifier; public string CIdentifier { get { return _CIdentifier; } set { SetValue(ref _CIdentifier, value, nameof(CIdentifier)); } }
        private string _CCUSPAFLAG; public string CCUSPAFLAG { get { return _CCUSPAFLAG; } set { SetValue(ref _CCUSPAFLAG, value, nameof(CCUSPAFLAG)); } }
        private string _CCUSPABOID; public string CCUSPABOID { get { return _CCUSPABOID; } set { SetValue(ref _CCUSPABOID, value, nameof(CCUSPABOID)); } }
        /// <summary>
        /// CCMID is separate from CCMIDBOID above; setting one does not fill the other.
        /// </summary>
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        /// <summary>
        /// NCLOSINGVALUE is a double and reads 0 until assigned, which cannot be told apart from a
        /// real zero.
        /// </summary>
        private double _NCLOSINGVALUE; public double NCLOSINGVALUE { get { return _NCLOSINGVALUE; } set { SetValue(ref _NCLOSINGVALUE, value, nameof(NCLOSINGVALUE)); } }
        /// <summary>
        /// The counter exchange id, exchange and market type are strings, the same type as
        /// CEXCHANGECODE and CMARKETCODE in POAInstructionMarketTypeSC.
        /// </summary>
        private string _CCOUNTEREXCHANGEID; public string CCOUNTEREXCHANGEID { get { return _CCOUNTEREXCHANGEID; } set { SetValue(ref _CCOUNTEREXCHANGEID, value, nameof(CCOUNTEREXCHANGEID)); } }
        private string _CCOUNTEREXCHANGE; public string CCOUNTEREXCHANGE { get { return _CCOUNTEREXCHANGE; } set { SetValue(ref _CCOUNTEREXCHANGE, value, nameof(CCOUNTEREXCHANGE)); } }
        private string _CCOUNTERMARKETTYPE; public string CCOUNTERMARKETTYPE { get { return _CCOUNTERMARKETTYPE; } set { SetValue(ref _CCOUNTERMARKETTYPE, value, nameof(CCOUNTERMARKETTYPE)); } }
        private string _CSETTLEMENTYEAR; public string CSETTLEMENTYEAR { get { return _CSETTLEMENTYEAR; } set { SetValue(ref _CSETTLEMENTYEAR, value, nameof(CSETTLEMENTYEAR)); } }
        /// <summary>
        /// Despite its N prefix, NSETTLEMENTNUMBER is a string. It keeps leading zeros, so "007"
        /// stays "007". It sorts as text, so ordinal order puts "10" before "9".
        /// </summary>
        private string _NSETTLEMENTNUMBER; public string NSETTLEMENTNUMBER { get { return _NSETTLEMENTNUMBER; } set { SetValue(ref _NSETTLEMENTNUMBER, value, nameof(NSETTLEMENTNUMBER)); } }
        /// <summary>
        /// NCONAMT is a plain double, while POAInstructionSC.NCONSIDERATIONAMT is double?. Copying
        /// that value in with .Value throws InvalidOperationException when it is null, whereas
        /// GetValueOrDefault() gives 0.
        /// </summary>
        private double _NCONAMT; public double NCONAMT { get { return _NCONAMT; } set { SetValue(ref _NCONAMT, value, nameof(NCONAMT)); } }
        /// <summary>
        /// The payment date is a non-nullable DateTime and reads DateTime.MinValue when unset.
        /// </summary>
        private DateTime _DINSTPAYMENTDATE; public DateTime DINSTPAYMENTDATE { get { return _DINSTPAYMENTDATE; } set { SetValue(ref _DINSTPAYMENTDATE, value, nameof(DINSTPAYMENTDATE)); } }
        /// <summary>
        /// The payment details from here down are all strings, including the cheque number, so its
        /// digits and any leading zeros are kept as entered.
        /// </summary>
        private string _CINSTPAYMENTMODE; public string CINSTPAYMENTMODE { get { return _CINSTPAYMENTMODE; } set { SetValue(ref _CINSTPAYMENTMODE, value, nameof(CINSTPAYMENTMODE)); } }
        private string _CINSTPAYMENTBANKAC; public string CINSTPAYMENTBANKAC { get { return _CINSTPAYMENTBANKAC; } set { SetValue(ref _CINSTPAYMENTBANKAC, value, nameof(CINSTPAYMENTBANKAC)); } }
        private string _CINSTPAYMENTBANKNAME; public string CINSTPAYMENTBANKNAME { get { return _CINSTPAYMENTBANKNAME; } set { SetValue(ref _CINSTPAYMENTBANKNAME, value, nameof(CINSTPAYMENTBANKNAME)); } }
        private string _CINSTPAYMENTBANKBRANCH; public string CINSTPAYMENTBANKBRANCH { get { return _CINSTPAYMENTBANKBRANCH; } set { SetValue(ref _CINSTPAYMENTBANKBRANCH, value, nameof(CINSTPAYMENTBANKBRANCH)); } }
        private string _CINSTPAYMENTTRANSFREE; public string CINSTPAYMENTTRANSFREE { get { return _CINSTPAYMENTTRANSFREE; } set { SetValue(ref _CINSTPAYMENTTRANSFREE, value, nameof(CINSTPAYMENTTRANSFREE)); } }
        private string _CINSTPAYMENTCHEQUENUMBER; public string CINSTPAYMENTCHEQUENUMBER { get { return _CINSTPAYMENTCHEQUENUMBER; } set { SetValue(ref _CINSTPAYMENTCHEQUENUMBER, value, nameof(CINSTPAYMENTCHEQUENUMBER)); } }
        private string _CINSTPAYMENTDESC; public string CINSTPAYMENTDESC { get { return _CINSTPAYMENTDESC; } set { SetValue(ref _CINSTPAYMENTDESC, value, nameof(CINSTPAYMENTDESC)); } }
        private string _CNSDLDPNAME; public string CNSDLDPNAME { get { return _CNSDLDPNAME; } set { SetValue(ref _CNSDLDPNAME, value, nameof(CNSDLDPNAME)); } }
        private string _CCUSPADPID; public string CCUSPADPID { get { return _CCUSPADPID; } set { SetValue(ref _CCUSPADPID, value, nameof(CCUSPADPID)); } }
    }
}
