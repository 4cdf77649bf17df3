/*
 * One demat request of a client: request and DRN numbers, ISIN, quantity, security type, dates and
 * source.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// CDRFNUMBER is text while NDRNNUMBER is an int; the two are separate fields, and neither is
    /// derived from the other in this class.
    /// </summary>
    public class DematSetupSC : ModelBase<DematSetupSC>
    {
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CSECURITYTYPEDESCRIPTION; public string CSECURITYTYPEDESCRIPTION { get { return _CSECURITYTYPEDESCRIPTION; } set { SetValue(ref _CSECURITYTYPEDESCRIPTION, value, nameof(CSECURITYTYPEDESCRIPTION)); } }
        private string _CSOURCE; public string CSOURCE { get { return _CSOURCE; } set { SetValue(ref _CSOURCE, value, nameof(CSOURCE)); } }
        /// <summary>
        /// DDISPATCHDATE and DENTRYDATE are non-nullable, so an unset date reads DateTime.MinValue,
        /// and anything displaying or comparing them sees that value rather than null.
        /// </summary>
        private DateTime _DDISPATCHDATE; public DateTime DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private int _NDRNNUMBER; public int NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        /// <summary>
        /// NISINPAIDUPVAL and NQUANTITY are double, so a product such as quantity times paid-up
        /// value carries binary floating-point rounding; a value like 0.1 is held only
        /// approximately.
        /// </summary>
        private double _NISINPAIDUPVAL; public double NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
