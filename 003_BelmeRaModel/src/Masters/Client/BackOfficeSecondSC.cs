/*
 * The second back-office section of an account: SMS, annual report type, bona fide and
 * BSDA flags, statement (CAS) flags and the closure request and approval dates.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds thirty-six properties for another back-office section of an account: thirty-two
    /// strings, two nullable dates and two ints. Every property uses a private underscore field
    /// that the getter returns. The setter writes that field through SetValue of
    /// ModelBase&lt;BackOfficeSecondSC&gt;, passing the property name taken with nameof. Some names
    /// also appear on sibling sections: CCASFLAG and CCASMODE on BackOfficeFourthSC, and
    /// COPERATIONMODE on BackOfficeThirdSC. Each class keeps these values in its own field.
    /// </summary>
    public class BackOfficeSecondSC : ModelBase<BackOfficeSecondSC>
    {
        /// <summary>
        /// CALLOWSMS is a free string; the setter applies no check before SetValue, so any text, an
        /// empty string or null is passed on.
        /// </summary>
        private string _CALLOWSMS; public string CALLOWSMS { get { return _CALLOWSMS; } set { SetValue(ref _CALLOWSMS, value, nameof(CALLOWSMS)); } }
        private string _CARTYPE; public string CARTYPE { get { return _CARTYPE; } set { SetValue(ref _CARTYPE, value, nameof(CARTYPE)); } }
        private string _CBONAFIDEFLAG; public string CBONAFIDEFLAG { get { return _CBONAFIDEFLAG; } set { SetValue(ref _CBONAFIDEFLAG, value, nameof(CBONAFIDEFLAG)); } }
        private string _CBSDAACCOUNT; public string CBSDAACCOUNT { get { return _CBSDAACCOUNT; } set { SetValue(ref _CBSDAACCOUNT, value, nameof(CBSDAACCOUNT)); } }
        /// <summary>
        /// This field is independent of the same-named field on BackOfficeFourthSC; assigning
        /// CCASFLAG here leaves that class's CCASFLAG unchanged.
        /// </summary>
        private string _CCASFLAG; public string CCASFLAG { get { return _CCASFLAG; } set { SetValue(ref _CCASFLAG, value, nameof(CCASFLAG)); } }
        private string _CCASMODE; public string CCASMODE { get { return _CCASMODE; } set { SetValue(ref _CCASMODE, value, nameof(CCASMODE)); } }
        private string _CCLEARINGCORPORATIONID; public string CCLEARINGCORPORATIONID { get { return _CCLEARINGCORPORATIONID; } set { SetValue(ref _CCLEARINGCORPORATIONID, value, nameof(CCLEARINGCORPORATIONID)); } }
        private string _CCOMMUNICATIONPREF; public string CCOMMUNICATIONPREF { get { return _CCOMMUNICATIONPREF; } set { SetValue(ref _CCOMMUNICATIONPREF, value, nameof(CCOMMUNICATIONPREF)); } }
        /// <summary>
        /// CCUSTODIANEMAIL and CDOWNLOADEMAILIDTORTA are plain strings, and the setters do no
        /// format check before SetValue.
        /// </summary>
        private string _CCUSTODIANEMAIL; public string CCUSTODIANEMAIL { get { return _CCUSTODIANEMAIL; } set { SetValue(ref _CCUSTODIANEMAIL, value, nameof(CCUSTODIANEMAIL)); } }
        private string _CDOWNLOADEMAILIDTORTA; public string CDOWNLOADEMAILIDTORTA { get { return _CDOWNLOADEMAILIDTORTA; } set { SetValue(ref _CDOWNLOADEMAILIDTORTA, value, nameof(CDOWNLOADEMAILIDTORTA)); } }
        /// <summary>
        /// CEASIESTFACILITY and CEASIFACILITY are two distinct properties with distinct fields; a
        /// value set on one never appears on the other.
        /// </summary>
        private string _CEASIESTFACILITY; public string CEASIESTFACILITY { get { return _CEASIESTFACILITY; } set { SetValue(ref _CEASIESTFACILITY, value, nameof(CEASIESTFACILITY)); } }
        private string _CEASIFACILITY; public string CEASIFACILITY { get { return _CEASIFACILITY; } set { SetValue(ref _CEASIFACILITY, value, nameof(CEASIFACILITY)); } }
        private string _CEMAILSTMT; public string CEMAILSTMT { get { return _CEMAILSTMT; } set { SetValue(ref _CEMAILSTMT, value, nameof(CEMAILSTMT)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CFAMILYFLAG; public string CFAMILYFLAG { get { return _CFAMILYFLAG; } set { SetValue(ref _CFAMILYFLAG, value, nameof(CFAMILYFLAG)); } }
        private string _CFINANCETRANSFER; public string CFINANCETRANSFER { get { return _CFINANCETRANSFER; } set { SetValue(ref _CFINANCETRANSFER, value, nameof(CFINANCETRANSFER)); } }
        /// <summary>
        /// The three mobile numbers are strings, so they can hold leading zeros or a plus sign that
        /// an int could not; as an int, "0981" would become 981.
        /// </summary>
        private string _CMOBILENUMBER1; public string CMOBILENUMBER1 { get { return _CMOBILENUMBER1; } set { SetValue(ref _CMOBILENUMBER1, value, nameof(CMOBILENUMBER1)); } }
        private string _CMOBILENUMBER2; public string CMOBILENUMBER2 { get { return _CMOBILENUMBER2; } set { SetValue(ref _CMOBILENUMBER2, value, nameof(CMOBILENUMBER2)); } }
        private string _CMOBILENUMBER3; public string CMOBILENUMBER3 { get { return _CMOBILENUMBER3; } set { SetValue(ref _CMOBILENUMBER3, value, nameof(CMOBILENUMBER3)); } }
        /// <summary>
        /// The four COMIT… properties are separate string flags; each is set on its own, and none
        /// of them sets or implies another.
        /// </summary>
        private string _COMITBILL; public string COMITBILL { get { return _COMITBILL; } set { SetValue(ref _COMITBILL, value, nameof(COMITBILL)); } }
        private string _COMITBOHOLDINGSTATEMENT; public string COMITBOHOLDINGSTATEMENT { get { return _COMITBOHOLDINGSTATEMENT; } set { SetValue(ref _COMITBOHOLDINGSTATEMENT, value, nameof(COMITBOHOLDINGSTATEMENT)); } }
        private string _COMITTRANSACTIONSTATEMENT; public string COMITTRANSACTIONSTATEMENT { get { return _COMITTRANSACTIONSTATEMENT; } set { SetValue(ref _COMITTRANSACTIONSTATEMENT, value, nameof(COMITTRANSACTIONSTATEMENT)); } }
        private string _COMITTRANSTMTWHILEBILLPRN; public string COMITTRANSTMTWHILEBILLPRN { get { return _COMITTRANSTMTWHILEBILLPRN; } set { SetValue(ref _COMITTRANSTMTWHILEBILLPRN, value, nameof(COMITTRANSTMTWHILEBILLPRN)); } }
        /// <summary>
        /// This property shares its name with COPERATIONMODE on BackOfficeThirdSC but has its own
        /// field here, so setting one never updates the other.
        /// </summary>
        private string _COPERATIONMODE; public string COPERATIONMODE { get { return _COPERATIONMODE; } set { SetValue(ref _COPERATIONMODE, value, nameof(COPERATIONMODE)); } }
        private string _COPTOUTNOMINATION; public string COPTOUTNOMINATION { get { return _COPTOUTNOMINATION; } set { SetValue(ref _COPTOUTNOMINATION, value, nameof(COPTOUTNOMINATION)); } }
        private string _CPLPROCESSINGSTANDINST; public string CPLPROCESSINGSTANDINST { get { return _CPLPROCESSINGSTANDINST; } set { SetValue(ref _CPLPROCESSINGSTANDINST, value, nameof(CPLPROCESSINGSTANDINST)); } }
        private string _CPREFEREDDP; public string CPREFEREDDP { get { return _CPREFEREDDP; } set { SetValue(ref _CPREFEREDDP, value, nameof(CPREFEREDDP)); } }
        private string _CRGESS; public string CRGESS { get { return _CRGESS; } set { SetValue(ref _CRGESS, value, nameof(CRGESS)); } }
        private string _CSIGNATTACHED; public string CSIGNATTACHED { get { return _CSIGNATTACHED; } set { SetValue(ref _CSIGNATTACHED, value, nameof(CSIGNATTACHED)); } }
        private string _CUSERDEFINED5; public string CUSERDEFINED5 { get { return _CUSERDEFINED5; } set { SetValue(ref _CUSERDEFINED5, value, nameof(CUSERDEFINED5)); } }
        /// <summary>
        /// The closure dates are DateTime?, so null means no date has been set. This differs from
        /// the non-nullable dates on CKYCDetailsSC and CDSLChargesVariationSC, which read
        /// default(DateTime) until set. Check HasValue before reading Value, because Value throws
        /// InvalidOperationException when it is null.
        /// </summary>
        private DateTime? _DCLOSUREAPPROVALDATE; public DateTime? DCLOSUREAPPROVALDATE { get { return _DCLOSUREAPPROVALDATE; } set { SetValue(ref _DCLOSUREAPPROVALDATE, value, nameof(DCLOSUREAPPROVALDATE)); } }
        /// <summary>
        /// No code here ties DREQUESTEDCLOSUREDATE to DCLOSUREAPPROVALDATE, so the setters accept
        /// an approval date earlier than the request date.
        /// </summary>
        private DateTime? _DREQUESTEDCLOSUREDATE; public DateTime? DREQUESTEDCLOSUREDATE { get { return _DREQUESTEDCLOSUREDATE; } set { SetValue(ref _DREQUESTEDCLOSUREDATE, value, nameof(DREQUESTEDCLOSUREDATE)); } }
        /// <summary>
        /// NCLOSUREREASONCODE and NINITIATEDBYDP are ints that read 0 until set, so 0 cannot be
        /// told apart from not set. Neither can hold a value above 2,147,483,647.
        /// </summary>
        private int _NCLOSUREREASONCODE; public int NCLOSUREREASONCODE { get { return _NCLOSUREREASONCODE; } set { SetValue(ref _NCLOSUREREASONCODE, value, nameof(NCLOSUREREASONCODE)); } }
        private int _NINITIATEDBYDP; public int NINITIATEDBYDP { get { return _NINITIATEDBYDP; } set { SetValue(ref _NINITIATEDBYDP, value, nameof(NINITIATEDBYDP)); } }
        /// <summary>
        /// COtherDetails2RevertStatus is in mixed case, unlike its upper-case neighbours, and
        /// nameof passes that exact casing to SetValue.
        /// </summary>
        private string _COtherDetails2RevertStatus; public string COtherDetails2RevertStatus { get { return _COtherDetails2RevertStatus; } set { SetValue(ref _COtherDetails2RevertStatus, value, nameof(COtherDetails2RevertStatus)); } }
        /// <summary>
        /// CPANEXEMPTCODE is a string, so a code with letters or leading zeros keeps its form.
        /// </summary>
        private string _CPANEXEMPTCODE; public string CPANEXEMPTCODE { get { return _CPANEXEMPTCODE; } set { SetValue(ref _CPANEXEMPTCODE, value, nameof(CPANEXEMPTCODE)); } }
    }
}
