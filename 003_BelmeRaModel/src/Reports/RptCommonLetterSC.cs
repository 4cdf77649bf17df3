/*
 * One line of the common letter: the client, address lines and ledger balance in figures and words.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds one common letter line; each setter gives SetValue its own backing field, the new
    /// value and its nameof string. Property names mix upper and lower case, and since C# is case
    /// sensitive, each must be used exactly as written here.
    /// </summary>
    public class RptCommonLetterSC : ModelBase<RptCommonLetterSC>
    {
        /// <summary>
        /// INDEX is an int, 0 until set, and separate from SPECIALINDEXFORSORT at the end of the
        /// class.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CCLIENTCITYPIN; public string CCLIENTCITYPIN { get { return _CCLIENTCITYPIN; } set { SetValue(ref _CCLIENTCITYPIN, value, nameof(CCLIENTCITYPIN)); } }
        private string _CCLIENTFAXNO; public string CCLIENTFAXNO { get { return _CCLIENTFAXNO; } set { SetValue(ref _CCLIENTFAXNO, value, nameof(CCLIENTFAXNO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CCLIENTCOUNTRY; public string CCLIENTCOUNTRY { get { return _CCLIENTCOUNTRY; } set { SetValue(ref _CCLIENTCOUNTRY, value, nameof(CCLIENTCOUNTRY)); } }
        /// <summary>
        /// nledbal and CLEDCRDR are held apart, so this class does not keep the sign of nledbal and
        /// the text in CLEDCRDR in step; each holds what it was last given.
        /// </summary>
        private double _nledbal; public double nledbal { get { return _nledbal; } set { SetValue(ref _nledbal, value, nameof(nledbal)); } }
        private string _cbranchcode; public string cbranchcode { get { return _cbranchcode; } set { SetValue(ref _cbranchcode, value, nameof(cbranchcode)); } }
        private string _cbranchname; public string cbranchname { get { return _cbranchname; } set { SetValue(ref _cbranchname, value, nameof(cbranchname)); } }
        private string _CLEDCRDR; public string CLEDCRDR { get { return _CLEDCRDR; } set { SetValue(ref _CLEDCRDR, value, nameof(CLEDCRDR)); } }
        private string _cldclientcode; public string cldclientcode { get { return _cldclientcode; } set { SetValue(ref _cldclientcode, value, nameof(cldclientcode)); } }
        /// <summary>
        /// cclientshname and cclientthname are lower-case names, unlike CCLIENTNAME; each has its
        /// own field, and none is filled from another.
        /// </summary>
        private string _cclientshname; public string cclientshname { get { return _cclientshname; } set { SetValue(ref _cclientshname, value, nameof(cclientshname)); } }
        private string _cclientthname; public string cclientthname { get { return _cclientthname; } set { SetValue(ref _cclientthname, value, nameof(cclientthname)); } }
        /// <summary>
        /// Non-nullable, so an unset opening date reads DateTime.MinValue.
        /// </summary>
        private DateTime _daccountopeningdate; public DateTime daccountopeningdate { get { return _daccountopeningdate; } set { SetValue(ref _daccountopeningdate, value, nameof(daccountopeningdate)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        /// <summary>
        /// citpannumber is lower case here, while the destat and remat line classes spell it
        /// CITPANNUMBER; code written against both cannot use one name for both.
        /// </summary>
        private string _citpannumber; public string citpannumber { get { return _citpannumber; } set { SetValue(ref _citpannumber, value, nameof(citpannumber)); } }
        /// <summary>
        /// CTHEMAILID, CSHEMAILID and the two mobile numbers sit apart from CEMAILADDRESS and its
        /// CC and BCC strings; nothing here copies between them.
        /// </summary>
        private string _CTHEMAILID; public string CTHEMAILID { get { return _CTHEMAILID; } set { SetValue(ref _CTHEMAILID, value, nameof(CTHEMAILID)); } }
        private string _CSHEMAILID; public string CSHEMAILID { get { return _CSHEMAILID; } set { SetValue(ref _CSHEMAILID, value, nameof(CSHEMAILID)); } }
        private string _CShmobilenumber; public string CShmobilenumber { get { return _CShmobilenumber; } set { SetValue(ref _CShmobilenumber, value, nameof(CShmobilenumber)); } }
        private string _CThmobilenumber; public string CThmobilenumber { get { return _CThmobilenumber; } set { SetValue(ref _CThmobilenumber, value, nameof(CThmobilenumber)); } }
        private string _cclientjointholdername; public string cclientjointholdername { get { return _cclientjointholdername; } set { SetValue(ref _cclientjointholdername, value, nameof(cclientjointholdername)); } }
        /// <summary>
        /// BalnanceInWord is stored text, not derived from nledbal: if nledbal goes from 100 to
        /// 250, this still holds whatever words were set for 100 until it is assigned again.
        /// </summary>
        private string _BalnanceInWord; public string BalnanceInWord { get { return _BalnanceInWord; } set { SetValue(ref _BalnanceInWord, value, nameof(BalnanceInWord)); } }
        /// <summary>
        /// A string, so sorting on it orders by characters and puts "10" before "9"; the remat line
        /// class keeps an int under this name.
        /// </summary>
        private string _SPECIALINDEXFORSORT; public string SPECIALINDEXFORSORT { get { return _SPECIALINDEXFORSORT; } set { SetValue(ref _SPECIALINDEXFORSORT, value, nameof(SPECIALINDEXFORSORT)); } }
    }
}
