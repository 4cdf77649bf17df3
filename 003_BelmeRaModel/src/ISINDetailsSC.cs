/*
 * Defines a security search row: ISIN code and name, security type, paid-up value, closing rate,
 * status, and the suspension and ban flags. Setters pass the property's name to the inherited
 * SetValue. The visible columns are code, name, type description, paid-up value and status. Firm
 * number, closing rate and the two flag columns are hidden, and the last three properties carry no
 * grid attribute at all. The firm number getter substitutes a default for 0.
 */
using BelmeRa.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class ISINDetailsSC : ModelBase<ISINDetailsSC>
    {
        private int _NFIRMNUMBER;
        private string _CISINNAME;
        private string _CISIN;
        private string _CSECURITYTYPEDESCRIPTION;
        private Double _NISINPAIDUPVAL;
        private Double _NCLOSINGRATE;
        private string _CISINSTATUS;
        private string _CISINSUSPENSIONFLAG;
        private string _CISINFLAG;
        private string _CISINSUSPENSIONDESCRIPTION;
        private string _CSECURITYTYPE;
        private string _CISBANNED;

        /// <summary>
        /// A stored 0 reads as DefaultValue.FirmNumber: setting 0 returns the default, while
        /// setting 12 returns 12.
        /// </summary>
        [SearchGrid(Visible = false, Header = "FirmNumber")]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        [SearchGrid(Header = "ISIN Code", Width = 100)]
        public string CISIN { get { return _CISIN; } set { SetValue(ref _CISIN, value, "CISIN"); } }

        [SearchGrid(Header = "ISIN Name", Width = 250)]
        public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, "CISINNAME"); } }

        [SearchGrid(Header = "Security Type Description")]
        public string CSECURITYTYPEDESCRIPTION { get { return _CSECURITYTYPEDESCRIPTION; } set { SetValue(ref _CSECURITYTYPEDESCRIPTION, value, "CSECURITYTYPEDESCRIPTION"); } }

        /// <summary>
        /// Held as a non-nullable Double, so a missing paid-up value is 0.
        /// </summary>
        [SearchGrid(Header = "ISIN Paid Up Value")]
        public Double NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, "NISINPAIDUPVAL"); } }

        [SearchGrid(Visible = false)]
        public Double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, "NCLOSINGRATE"); } }

        [SearchGrid(Header = "Status")]
        public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, "CISINSTATUS"); } }

        [SearchGrid(Visible = false)]
        public string CISINSUSPENSIONFLAG { get { return _CISINSUSPENSIONFLAG; } set { SetValue(ref _CISINSUSPENSIONFLAG, value, "CISINSUSPENSIONFLAG"); } }

        [SearchGrid(Visible = false)]
        public string CISINFLAG { get { return _CISINFLAG; } set { SetValue(ref _CISINFLAG, value, "CISINFLAG"); } }

        /// <summary>
        /// These three have no SearchGrid or Display attribute. The suspension flag and its
        /// description are separate properties, and no code here keeps them in step.
        /// </summary>
        public string CISINSUSPENSIONDESCRIPTION { get { return _CISINSUSPENSIONDESCRIPTION; } set { SetValue(ref _CISINSUSPENSIONDESCRIPTION, value, "CISINSUSPENSIONDESCRIPTION"); } }
        public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, "CSECURITYTYPE"); } }
        public string CISBANNED { get { return _CISBANNED; } set { SetValue(ref _CISBANNED, value, "CISBANNED"); } }
    }

    
}
