/*
 * The first back-office section of an account: phones, clearing member and corporation,
 * communication preference, custodian details, incorporation and approval dates, and the
 * other account attributes saved with the client.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds this part of an account's data in separate properties: phones, ids, e-mail fields, a
    /// second address block, registration numbers and dates, and a few numeric amounts. Each is
    /// stored through SetValue with its own name.
    /// </summary>
    public class BackOfficeFirstSC : ModelBase<BackOfficeFirstSC>
    {
        /// <summary>
        /// Phone numbers are strings, which keeps leading zeros and any formatting characters
        /// exactly as entered.
        /// </summary>
        private string _CADDITIONALPHONE; public string CADDITIONALPHONE { get { return _CADDITIONALPHONE; } set { SetValue(ref _CADDITIONALPHONE, value, nameof(CADDITIONALPHONE)); } }
        /// <summary>
        /// The clearing corporation and clearing member ids are two independent strings.
        /// </summary>
        private string _CCLEARINGCORPORATIONID; public string CCLEARINGCORPORATIONID { get { return _CCLEARINGCORPORATIONID; } set { SetValue(ref _CCLEARINGCORPORATIONID, value, nameof(CCLEARINGCORPORATIONID)); } }
        private string _CCLEARINGMEMBERID; public string CCLEARINGMEMBERID { get { return _CCLEARINGMEMBERID; } set { SetValue(ref _CCLEARINGMEMBERID, value, nameof(CCLEARINGMEMBERID)); } }
        private string _CCLIENTMOBILE; public string CCLIENTMOBILE { get { return _CCLIENTMOBILE; } set { SetValue(ref _CCLIENTMOBILE, value, nameof(CCLIENTMOBILE)); } }
        private string _CCLIENTTELEPHONENO2; public string CCLIENTTELEPHONENO2 { get { return _CCLIENTTELEPHONENO2; } set { SetValue(ref _CCLIENTTELEPHONENO2, value, nameof(CCLIENTTELEPHONENO2)); } }
        /// <summary>
        /// The communication preference is a free string. The type does not restrict its values.
        /// </summary>
        private string _CCOMMUNICATIONPREF; public string CCOMMUNICATIONPREF { get { return _CCOMMUNICATIONPREF; } set { SetValue(ref _CCOMMUNICATIONPREF, value, nameof(CCOMMUNICATIONPREF)); } }
        private string _CCUSTODIANPMSEMAIL; public string CCUSTODIANPMSEMAIL { get { return _CCUSTODIANPMSEMAIL; } set { SetValue(ref _CCUSTODIANPMSEMAIL, value, nameof(CCUSTODIANPMSEMAIL)); } }
        private string _CDIGITALSTATUS; public string CDIGITALSTATUS { get { return _CDIGITALSTATUS; } set { SetValue(ref _CDIGITALSTATUS, value, nameof(CDIGITALSTATUS)); } }
        /// <summary>
        /// The main, CC and BCC e-mail addresses are three separate strings. The class applies no
        /// format or count rule to any of them.
        /// </summary>
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        private string _CEMAILADDRESSBCC; public string CEMAILADDRESSBCC { get { return _CEMAILADDRESSBCC; } set { SetValue(ref _CEMAILADDRESSBCC, value, nameof(CEMAILADDRESSBCC)); } }
        private string _CEMAILADDRESSCC; public string CEMAILADDRESSCC { get { return _CEMAILADDRESSCC; } set { SetValue(ref _CEMAILADDRESSCC, value, nameof(CEMAILADDRESSCC)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// The freeze reason is stored as text, independent of any other status field here.
        /// </summary>
        private string _CFREEZEREASON; public string CFREEZEREASON { get { return _CFREEZEREASON; } set { SetValue(ref _CFREEZEREASON, value, nameof(CFREEZEREASON)); } }
        private string _CGENERALREMARKS; public string CGENERALREMARKS { get { return _CGENERALREMARKS; } set { SetValue(ref _CGENERALREMARKS, value, nameof(CGENERALREMARKS)); } }
        private string _CINTRODUCEDBY; public string CINTRODUCEDBY { get { return _CINTRODUCEDBY; } set { SetValue(ref _CINTRODUCEDBY, value, nameof(CINTRODUCEDBY)); } }
        private string _CITCIRCLEWARDDISTRICT; public string CITCIRCLEWARDDISTRICT { get { return _CITCIRCLEWARDDISTRICT; } set { SetValue(ref _CITCIRCLEWARDDISTRICT, value, nameof(CITCIRCLEWARDDISTRICT)); } }
        /// <summary>
        /// The PAN is a string, so its letters and digits are kept as typed.
        /// </summary>
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CMODIFYEMAILSTATUS; public string CMODIFYEMAILSTATUS { get { return _CMODIFYEMAILSTATUS; } set { SetValue(ref _CMODIFYEMAILSTATUS, value, nameof(CMODIFYEMAILSTATUS)); } }
        /// <summary>
        /// A seven-field address block (three lines, city, fax, phone, pin, state) parallel to the
        /// usual address layout, all strings.
        /// </summary>
        private string _CNRIINDIANADDRESS1; public string CNRIINDIANADDRESS1 { get { return _CNRIINDIANADDRESS1; } set { SetValue(ref _CNRIINDIANADDRESS1, value, nameof(CNRIINDIANADDRESS1)); } }
        private string _CNRIINDIANADDRESS2; public string CNRIINDIANADDRESS2 { get { return _CNRIINDIANADDRESS2; } set { SetValue(ref _CNRIINDIANADDRESS2, value, nameof(CNRIINDIANADDRESS2)); } }
        private string _CNRIINDIANADDRESS3; public string CNRIINDIANADDRESS3 { get { return _CNRIINDIANADDRESS3; } set { SetValue(ref _CNRIINDIANADDRESS3, value, nameof(CNRIINDIANADDRESS3)); } }
        private string _CNRIINDIANCITY; public string CNRIINDIANCITY { get { return _CNRIINDIANCITY; } set { SetValue(ref _CNRIINDIANCITY, value, nameof(CNRIINDIANCITY)); } }
        private string _CNRIINDIANFAX; public string CNRIINDIANFAX { get { return _CNRIINDIANFAX; } set { SetValue(ref _CNRIINDIANFAX, value, nameof(CNRIINDIANFAX)); } }
        private string _CNRIINDIANPHONE; public string CNRIINDIANPHONE { get { return _CNRIINDIANPHONE; } set { SetValue(ref _CNRIINDIANPHONE, value, nameof(CNRIINDIANPHONE)); } }
        private string _CNRIINDIANPIN; public string CNRIINDIANPIN { get { return _CNRIINDIANPIN; } set { SetValue(ref _CNRIINDIANPIN, value, nameof(CNRIINDIANPIN)); } }
        private string _CNRIINDIANSTATE; public string CNRIINDIANSTATE { get { return _CNRIINDIANSTATE; } set { SetValue(ref _CNRIINDIANSTATE, value, nameof(CNRIINDIANSTATE)); } }
        /// <summary>
        /// The nomination opt-out is a string, not a bool.
        /// </summary>
        private string _COPTOUTNOMINATION; public string COPTOUTNOMINATION { get { return _COPTOUTNOMINATION; } set { SetValue(ref _COPTOUTNOMINATION, value, nameof(COPTOUTNOMINATION)); } }
        private string _CPASSWORD; public string CPASSWORD { get { return _CPASSWORD; } set { SetValue(ref _CPASSWORD, value, nameof(CPASSWORD)); } }
        /// <summary>
        /// Despite the C prefix, this approval date and CSEBIROCREGISTRATIONDATE further down are
        /// nullable DateTime, so an absent date is null.
        /// </summary>
        private DateTime? _CRBIAPPROVALDATE; public DateTime? CRBIAPPROVALDATE { get { return _CRBIAPPROVALDATE; } set { SetValue(ref _CRBIAPPROVALDATE, value, nameof(CRBIAPPROVALDATE)); } }
        private string _CRBIREFERENCENO; public string CRBIREFERENCENO { get { return _CRBIREFERENCENO; } set { SetValue(ref _CRBIREFERENCENO, value, nameof(CRBIREFERENCENO)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// The remisier fee code and remisier code are separate strings.
        /// </summary>
        private string _CREMIFEESCODE; public string CREMIFEESCODE { get { return _CREMIFEESCODE; } set { SetValue(ref _CREMIFEESCODE, value, nameof(CREMIFEESCODE)); } }
        private string _CREMISSIERCODE; public string CREMISSIERCODE { get { return _CREMISSIERCODE; } set { SetValue(ref _CREMISSIERCODE, value, nameof(CREMISSIERCODE)); } }
        private DateTime? _CSEBIROCREGISTRATIONDATE; public DateTime? CSEBIROCREGISTRATIONDATE { get { return _CSEBIROCREGISTRATIONDATE; } set { SetValue(ref _CSEBIROCREGISTRATIONDATE, value, nameof(CSEBIROCREGISTRATIONDATE)); } }
        private string _CSEBIROCREGISTRATIONNO; public string CSEBIROCREGISTRATIONNO { get { return _CSEBIROCREGISTRATIONNO; } set { SetValue(ref _CSEBIROCREGISTRATIONNO, value, nameof(CSEBIROCREGISTRATIONNO)); } }
        /// <summary>
        /// The smart card number and the smart card required marker are both strings and are set
        /// independently.
        /// </summary>
        private string _CSMARTCARDNUMBER; public string CSMARTCARDNUMBER { get { return _CSMARTCARDNUMBER; } set { SetValue(ref _CSMARTCARDNUMBER, value, nameof(CSMARTCARDNUMBER)); } }
        private string _CSMARTCARDREQUIRED; public string CSMARTCARDREQUIRED { get { return _CSMARTCARDREQUIRED; } set { SetValue(ref _CSMARTCARDREQUIRED, value, nameof(CSMARTCARDREQUIRED)); } }
        private string _CTRADINGID; public string CTRADINGID { get { return _CTRADINGID; } set { SetValue(ref _CTRADINGID, value, nameof(CTRADINGID)); } }
        /// <summary>
        /// The incorporation date is nullable, so a client without one holds null instead of
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _DDATEOFINCORPORATION; public DateTime? DDATEOFINCORPORATION { get { return _DDATEOFINCORPORATION; } set { SetValue(ref _DDATEOFINCORPORATION, value, nameof(DDATEOFINCORPORATION)); } }
        /// <summary>
        /// The advance amount is a non-nullable double. An unset value reads 0, which cannot be
        /// told apart from an actual zero advance.
        /// </summary>
        private double _NADVANCEAMOUNT; public double NADVANCEAMOUNT { get { return _NADVANCEAMOUNT; } set { SetValue(ref _NADVANCEAMOUNT, value, nameof(NADVANCEAMOUNT)); } }
        /// <summary>
        /// The grace period is an int and reads 0 until set.
        /// </summary>
        private int _NGRACEPERIOD; public int NGRACEPERIOD { get { return _NGRACEPERIOD; } set { SetValue(ref _NGRACEPERIOD, value, nameof(NGRACEPERIOD)); } }
        /// <summary>
        /// Net worth is an int, so it holds whole numbers only, at most 2,147,483,647.
        /// </summary>
        private int _NNETWORTH; public int NNETWORTH { get { return _NNETWORTH; } set { SetValue(ref _NNETWORTH, value, nameof(NNETWORTH)); } }
        /// <summary>
        /// The rate of interest is a non-nullable double, so 0 stands for both unset and zero.
        /// </summary>
        private double _NRATEOFINTEREST; public double NRATEOFINTEREST { get { return _NRATEOFINTEREST; } set { SetValue(ref _NRATEOFINTEREST, value, nameof(NRATEOFINTEREST)); } }
        /// <summary>
        /// NREGNO is an int, separate from the string CSEBIROCREGISTRATIONNO above.
        /// </summary>
        private int _NREGNO; public int NREGNO { get { return _NREGNO; } set { SetValue(ref _NREGNO, value, nameof(NREGNO)); } }
        /// <summary>
        /// A nullable double that is null when unset, unlike the non-nullable doubles above.
        /// </summary>
        private double? _NSMARTCARDPIN; public double? NSMARTCARDPIN { get { return _NSMARTCARDPIN; } set { SetValue(ref _NSMARTCARDPIN, value, nameof(NSMARTCARDPIN)); } }
    }
}
