/*
 * One instruction book of an account, branch or POA as shown by the slip information
 * screen: book and slip range, issue and dispatch details.
 */
using System;

namespace BelmeRa.Model.Masters.SlipInformation
{
    /// <summary>
    /// Slip book row with twenty-three properties, each setter handing the field, the new value and
    /// the property name to ModelBase's SetValue.
    /// </summary>
    public class SlipInfoSC : ModelBase<SlipInfoSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// Branch code and name are set separately; nothing here keeps the name matched to the
        /// code.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// Account id and name sit beside CMASTERPOAID; the class does not require any of them to
        /// be filled in.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDESPATCHDESC; public string CDESPATCHDESC { get { return _CDESPATCHDESC; } set { SetValue(ref _CDESPATCHDESC, value, nameof(CDESPATCHDESC)); } }
        /// <summary>
        /// Book type is a string, so any text including null is accepted.
        /// </summary>
        private string _CDISBOOKTYPE; public string CDISBOOKTYPE { get { return _CDISBOOKTYPE; } set { SetValue(ref _CDISBOOKTYPE, value, nameof(CDISBOOKTYPE)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        /// <summary>
        /// Family code and name are independent strings, like the branch pair.
        /// </summary>
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CREFERENCE; public string CREFERENCE { get { return _CREFERENCE; } set { SetValue(ref _CREFERENCE, value, nameof(CREFERENCE)); } }
        /// <summary>
        /// Slip number as text, held apart from the numeric start and end of the range.
        /// </summary>
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        /// <summary>
        /// Nullable, while DISSUEDON is not: a book with no dispatch can carry null, but an unset
        /// issue date reads DateTime.MinValue.
        /// </summary>
        private DateTime? _DDISPATCHDATE; public DateTime? DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        private DateTime _DISSUEDON; public DateTime DISSUEDON { get { return _DISSUEDON; } set { SetValue(ref _DISSUEDON, value, nameof(DISSUEDON)); } }
        /// <summary>
        /// Plain int, so a book never numbered reads 0.
        /// </summary>
        private int _NBOOKNUMBER; public int NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        /// <summary>
        /// The class derives none of NSTARTCHEQUENO, NENDNO and NTOTALCHEQUES from the others, so
        /// start 5001, total 25 and end 6000 can all be set together without complaint.
        /// </summary>
        private long _NENDNO; public long NENDNO { get { return _NENDNO; } set { SetValue(ref _NENDNO, value, nameof(NENDNO)); } }
        /// <summary>
        /// File type is an int here, with no string form beside it.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// Firm number reads 0 until set.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        /// <summary>
        /// An int count, while the range bounds are long; nothing checks it against them.
        /// </summary>
        private int _NTOTALCHEQUES; public int NTOTALCHEQUES { get { return _NTOTALCHEQUES; } set { SetValue(ref _NTOTALCHEQUES, value, nameof(NTOTALCHEQUES)); } }
    }
}
