/*
 * The details of a security shown beside its closing rate: status, issuer, RTA, lot, paid-up and
 * par values.
 */

namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds the details of one security shown beside its closing rate: industry, status and
    /// security type each with a description, a suspension flag, the issuer's name, and numeric
    /// rate, paid-up, par, market-lot, issuer and RTA values. Each property is stored through
    /// ModelBase's SetValue with its name from nameof. Every numeric field is a non-nullable
    /// double, so a value the source leaves out reads as 0.0. The class derives nothing, so a
    /// description is not looked up from its code here.
    /// </summary>
    public class ClosingRatesISINDtlsSC : ModelBase<ClosingRatesISINDtlsSC>
    {
        private string _CINDUSTRY; public string CINDUSTRY { get { return _CINDUSTRY; } set { SetValue(ref _CINDUSTRY, value, nameof(CINDUSTRY)); } }
        /// <summary>
        /// Status and security type each come as a code plus a description in separate strings.
        /// Nothing keeps a code and its description consistent.
        /// </summary>
        private string _CISINSTATUS; public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, nameof(CISINSTATUS)); } }
        private string _CISINSTATUSDESCRIPTION; public string CISINSTATUSDESCRIPTION { get { return _CISINSTATUSDESCRIPTION; } set { SetValue(ref _CISINSTATUSDESCRIPTION, value, nameof(CISINSTATUSDESCRIPTION)); } }
        private string _CISINSUSPENSIONFLAG; public string CISINSUSPENSIONFLAG { get { return _CISINSUSPENSIONFLAG; } set { SetValue(ref _CISINSUSPENSIONFLAG, value, nameof(CISINSUSPENSIONFLAG)); } }
        private string _CISSUERNAME; public string CISSUERNAME { get { return _CISSUERNAME; } set { SetValue(ref _CISSUERNAME, value, nameof(CISSUERNAME)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CSECURITYTYPEDESCRIPTION; public string CSECURITYTYPEDESCRIPTION { get { return _CSECURITYTYPEDESCRIPTION; } set { SetValue(ref _CSECURITYTYPEDESCRIPTION, value, nameof(CSECURITYTYPEDESCRIPTION)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double _NISINPAIDUPVAL; public double NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
        private double _NISINPARVALUE; public double NISINPARVALUE { get { return _NISINPARVALUE; } set { SetValue(ref _NISINPARVALUE, value, nameof(NISINPARVALUE)); } }
        /// <summary>
        /// NISSUERID and NRTAID are doubles, while IssuerMasterSC keeps NISSUERID as a long. A
        /// double holds whole numbers exactly up to 2^53, so an id such as 123456 converts both
        /// ways unchanged.
        /// </summary>
        private double _NISSUERID; public double NISSUERID { get { return _NISSUERID; } set { SetValue(ref _NISSUERID, value, nameof(NISSUERID)); } }
        /// <summary>
        /// NMARKETLOT is a double here but an int in IssuerMasterISINSC, so copying it across needs
        /// an explicit cast.
        /// </summary>
        private double _NMARKETLOT; public double NMARKETLOT { get { return _NMARKETLOT; } set { SetValue(ref _NMARKETLOT, value, nameof(NMARKETLOT)); } }
        private double _NRTAID; public double NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
    }
}
