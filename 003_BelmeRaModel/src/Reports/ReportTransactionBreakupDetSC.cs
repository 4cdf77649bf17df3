/*
 * Holds one client account's row of a depository billing breakup report as a flat set of bindable
 * properties: the identifying codes and names come first, then one nullable amount for each charge
 * type, then the bill amount, the round-off and the tax and cess amounts. Every property reads its
 * private backing field directly. Every property writes through the inherited SetValue, passing
 * the field by reference together with the property's own name as a string literal. The Display
 * attributes give the caption a report or grid shows for each column, and the firm number is
 * marked so that automatic field generation leaves it out. No member computes, totals or validates
 * anything, so each value stays exactly as the caller set it.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The class derives from ModelBase closed over its own type, and every setter below calls the
    /// inherited SetValue. A change to the base class or to that method's signature therefore means
    /// rewriting every property in this class.
    /// </summary>
    public class ReportTransactionBreakupDetSC : ModelBase<ReportTransactionBreakupDetSC>
    {
        #region Members

        /// <summary>
        /// The firm number is a plain int, so a row that is never given one reads 0 rather than
        /// null. It is the only numeric field here that cannot be null.
        /// </summary>
        private int _NFIRMNUMBER;
        /// <summary>
        /// The identity strings are null until they are set. Nothing in this class trims, checks or
        /// requires them, so an empty or missing client code reaches the report as it is.
        /// </summary>
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        private string _CLDCLIENTCODE;
        private string _CBRANCHCODE;
        private string _CFAMILYCODE;
        /// <summary>
        /// Every amount field from here on is double?, so null (no value supplied) stays distinct
        /// from 0.0 (a charge of nothing). C# lifted arithmetic gives null when either side is
        /// null: 10.0 + null is null. A sum that should treat a missing charge as zero therefore
        /// has to coalesce, as in (AMCCHGS ?? 0) + (DOCCHGS ?? 0), which gives 10.0 when AMCCHGS is
        /// 10.0 and DOCCHGS is null.
        /// </summary>
        private double? _NOCHGS;
        private double? _ACCLCHGS;
        private double? _ADDHLDSTMTCHGS;
        private double? _ADDTRNCHGS;
        private double? _AMCCHGS;
        private double? _CISACHGS;
        private double? _CMTOCMCRCHGS;
        private double? _CMTOCMDRCHGS;
        private double? _CMTOCMDRREJCHGS;
        private double? _COURIERCHGS;
        private double? _REMATCOURIERCHGS;
        private double? _CUSTODYCHGS;
        private double? _DEMATREJCHGS;
        private double? _DEMATSETUPCHGS;
        private double? _DEMATCHGS;
        private double? _DESTATCNFCHGS;
        private double? _DESTATCOURIERCGFS;
        private double? _DESTATSETUPCHGS;
        private double? _DOCCHGS;
        private double? _EPAYINCHGS;
        private double? _EDUSTAXCHGS;
        private double? _HOLDNDUREQCHGS;
        private double? _HOLDNDUREQCNFCHGS;
        private double? _INTERDPCRCHGS;
        private double? _INTERDPDRCHGS;
        private double? _INTERDPDRREJCHGS;
        private double? _INTERTRFREJCHGS;
        private double? _INTERNALDEMATREGCHGS;
        private double? _INTERNALDESTATREJCHGS;
        private double? _INTERNALEPAYINREJCHGS;
        private double? _INTERNALINTERDPREGCHGS;
        private double? _INTERNALOFFMKTREJCHGS;
        private double? _INTERNALONMKTREJCHGS;
        private double? _INTERNALPLEDGEREJCHGS;
        private double? _INTERNALREMATREJCHGS;
        private double? _INTERNARESTATREJCHGS;
        private double? _KRACHGS;
        private double? _KRAIICHGS;
        private double? _KRAIIICHGS;
        private double? _LATEFEESCHGS;
        private double? _LATEPAYINEPAINCHGS;
        private double? _LATEPAYININTERDPCHGS;
        private double? _LATEPAYINOFFMKTCHGS;
        private double? _LATEPAYINONMKTCHGS;
        private double? _MODIFICATIONCHGS;
        private double? _NSCCLCRCHGS;
        private double? _NSCCLDRCHGS;
        private double? _OFFMKTINTERDPCRCHGS;
        private double? _OFFMKTINTERDPDRCHGS;
        private double? _OFFMKTINTERDPREJCHG;
        private double? _OFFMKTINTRADPCRCHGS;
        private double? _OFFMKTINTRADPDRCHGS;
        private double? _INTRADPDREJCHGS;
        private double? _ONMKTCRFROMEXCHCHGS;
        private double? _ONMKTCRTOPRINCIPALCHGS;
        private double? _ONMKTCRTOSPECCHGS;
        private double? _ONMKTDRCHGS;
        private double? _ONMKTDRREJCHGS;
        private double? _OTHERCHGS;
        private double? _OVERDUECRCHGS;
        private double? _OVERDUEDRCHGS;
        private double? _PERBILLFIXEDCHGS;
        private double? _PLEDGECLOSURECHGS;
        private double? _PLEDGECREATIONCHGS;
        private double? _PLEDGEINVOCCHGS;
        private double? _PLEDGEECLOSURECHGS;
        private double? _PLEDGEECNFCHGS;
        private double? _POACHGS;
        private double? _POSTALCHGS;
        /// <summary>
        /// These fields and their properties use lower-case or mixed-case names. C# names are
        /// case-sensitive, so any code that reaches them by name must spell them exactly as they
        /// are declared.
        /// </summary>
        private double? _marplcreationchgs;
        private double? _marreplcreationchgs;
        private double? _marplclosechgs;
        private double? _marreplclosechgs;
        private double? _MTFcreationchgs;
        private double? _MTFplclosechgs;
        private double? _marplcloseconfirmchgs;
        private double? _marreplinvocationchgs;
        private double? _marplinvocationchgs;
        private double? _MTFinvocationchgs;
        private double? _casmodephyschg;
        private double? _casmodeelecchg;
        private double? _cdslamcchg;
        private double? _unplautocachg;
        private double? _ddpichg;
        private double? _marreplcreatepledger;
        private double? _marreplclospledger;
        private double? _plcreatcuspa;
        private double? _unplcreatcuspa;
        private double? _confcreatcuspa;
        /// <summary>
        /// These remat and restat fields are declared after the lower-case group, but their
        /// properties appear earlier in the class. Declaration order has no effect, because each
        /// property names its own field in its getter and setter.
        /// </summary>
        private double? _REMATSETUPCHGS;
        private double? _REMATCHGS;
        private double? _RESTATCNFCHGS;
        private double? _RESTATCOURIERCHGS;
        private double? _RESTASETUPCHGS;
        private double? _SETTLEMENTCHGS;
        private double? _SLIPBOOKCHGS;
        private double? _YEARLYFIXEDCHGS;
        /// <summary>
        /// The bill amount and the round-off are stored values, not derived ones. Nothing in this
        /// class adds up the charge fields, so keeping NBILLAMOUNT consistent with the charges is
        /// left to whatever fills the row.
        /// </summary>
        private double? _NBILLAMOUNT;
        private double? _NDIFFCHG;
        /// <summary>
        /// The tax and cess amounts are also held apart from the bill amount, and this class does
        /// not tie them to NBILLAMOUNT in any way.
        /// </summary>
        private double? _NCGSTSTAX;
        private double? _NSGSTSTAX;
        private double? _NIGSTSTAX;
        private double? _NUGSTSTAX;
        private double? _SERTAXCHGS;
        private double? _PREDUSERTAXCHGS;
        private double? _KRISHIKALYANCHGS;
        private double? _SWACHBHARATCHGS;
        private double? _KERALAFLOODCHGS;

        #endregion

        #region Defined Properties

        /// <summary>
        /// AutoGenerateField = false tells DataAnnotations-aware generators to leave this property
        /// out of automatically built columns or fields. The firm number is therefore carried on
        /// the row without being shown, and its Name caption is only used if a consumer adds the
        /// column by hand.
        /// </summary>
        [Display(Name = "Firmnumber", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            // The setter passes the backing field by reference and the literal "NFIRMNUMBER" to
            // SetValue. The literal must stay identical to the property name, so a rename has to
            // change the field, the property and this string together.
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        /// <summary>
        /// No property after the firm number sets AutoGenerateField, so all of them stay eligible
        /// for automatic display. None of them sets Order either, so the column order depends on
        /// how the consumer lists the properties.
        /// </summary>
        [Display(Name = "Client Id")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            // The same pattern holds for every setter in the class: the field goes in by reference
            // and the string repeats the property name exactly. A copied property that keeps the
            // old literal would pass the wrong name to SetValue.
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }
        [Display(Name = "Client Ld Code")]
        public string CLDCLIENTCODE
        {
            get { return _CLDCLIENTCODE; }
            set { SetValue(ref _CLDCLIENTCODE, value, "CLDCLIENTCODE"); }
        }
        [Display(Name = "Client Branch")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }
        [Display(Name = "Client Family")]
        public string CFAMILYCODE
        {
            get { return _CFAMILYCODE; }
            set { SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE"); }
        }
        /// <summary>
        /// Apart from its starred caption, this amount is stored and exposed like every other
        /// charge. Nothing in the class treats it differently or makes it exclude the other
        /// amounts.
        /// </summary>
        [Display(Name = "* No Charge *")]
        public double? NOCHGS
        {
            get { return _NOCHGS; }
            set { SetValue(ref _NOCHGS, value, "NOCHGS"); }
        }
        [Display(Name = "Account Closing Charges")]
        public double? ACCLCHGS
        {
            get { return _ACCLCHGS; }
            set { SetValue(ref _ACCLCHGS, value, "ACCLCHGS"); }
        }
        [Display(Name = "Additional Holding Statement")]
        public double? ADDHLDSTMTCHGS
        {
            get { return _ADDHLDSTMTCHGS; }
            set { SetValue(ref _ADDHLDSTMTCHGS, value, "ADDHLDSTMTCHGS"); }
        }
        [Display(Name = "Additional Statement of Transaction")]
        public double? ADDTRNCHGS
        {
            get { return _ADDTRNCHGS; }
            set { SetValue(ref _ADDTRNCHGS, value, "ADDTRNCHGS"); }
        }
        [Display(Name = "Annual Maintenance Charge")]
        public double? AMCCHGS
        {
            get { return _AMCCHGS; }
            set { SetValue(ref _AMCCHGS, value, "AMCCHGS"); }
        }
        [Display(Name = "Cisa Charges")]
        public double? CISACHGS
        {
            get { return _CISACHGS; }
            set { SetValue(ref _CISACHGS, value, "CISACHGS"); }
        }
        /// <summary>
        /// The CM-to-CM amounts come as a credit, debit and debit-rejection trio. The same credit,
        /// debit and rejection split repeats further down for inter-depository, off-market and
        /// on-market charges, and every member of each group is its own independent nullable value.
        /// </summary>
        [Display(Name = "CM-To-CM Credit")]
        public double? CMTOCMCRCHGS
        {
            get { return _CMTOCMCRCHGS; }
            set { SetValue(ref _CMTOCMCRCHGS, value, "CMTOCMCRCHGS"); }
        }
        [Display(Name = "CM-To-CM Debit")]
        public double? CMTOCMDRCHGS
        {
            get { return _CMTOCMDRCHGS; }
            set { SetValue(ref _CMTOCMDRCHGS, value, "CMTOCMDRCHGS"); }
        }
        [Display(Name = "CM-To-CM Debit Rejection")]
        public double? CMTOCMDRREJCHGS
        {
            get { return _CMTOCMDRREJCHGS; }
            set { SetValue(ref _CMTOCMDRREJCHGS, value, "CMTOCMDRREJCHGS"); }
        }
        /// <summary>
        /// Courier amounts are split across separate properties: general courier here, remat
        /// courier next, and destat and restat courier further on. Each one is stored on its own,
        /// and none of them is included in another.
        /// </summary>
        [Display(Name = "Courier Charges")]
        public double? COURIERCHGS
        {
            get { return _COURIERCHGS; }
            set { SetValue(ref _COURIERCHGS, value, "COURIERCHGS"); }
        }
        [Display(Name = "Courier Charges For Remat")]
        public double? REMATCOURIERCHGS
        {
            get { return _REMATCOURIERCHGS; }
            set { SetValue(ref _REMATCOURIERCHGS, value, "REMATCOURIERCHGS"); }
        }
        [Display(Name = "Custody Charges")]
        public double? CUSTODYCHGS
        {
            get { return _CUSTODYCHGS; }
            set { SetValue(ref _CUSTODYCHGS, value, "CUSTODYCHGS"); }
        }
        [Display(Name = "Demat Rejection")]
        public double? DEMATREJCHGS
        {
            get { return _DEMATREJCHGS; }
            set { SetValue(ref _DEMATREJCHGS, value, "DEMATREJCHGS"); }
        }
        /// <summary>
        /// The demat setup, demat charge and demat rejection amounts are three separate values. A
        /// demat total for the report has to add all three, coalescing any that are null.
        /// </summary>
        [Display(Name = "Dematerialization - Setup")]
        public double? DEMATSETUPCHGS
        {
            get { return _DEMATSETUPCHGS; }
            set { SetValue(ref _DEMATSETUPCHGS, value, "DEMATSETUPCHGS"); }
        }
        [Display(Name = "Dematerialization Charges")]
        public double? DEMATCHGS
        {
            get { return _DEMATCHGS; }
            set { SetValue(ref _DEMATCHGS, value, "DEMATCHGS"); }
        }
        [Display(Name = "Destat Confirm Chg.")]
        public double? DESTATCNFCHGS
        {
            get { return _DESTATCNFCHGS; }
            set { SetValue(ref _DESTATCNFCHGS, value, "DESTATCNFCHGS"); }
        }
        /// <summary>
        /// Code that binds to or reads this column by name must use DESTATCOURIERCGFS exactly,
        /// because that spelling is both the property name and the SetValue literal. The caption is
        /// used only for display.
        /// </summary>
        [Display(Name = "Destat Courier Chg")]
        public double? DESTATCOURIERCGFS
        {
            get { return _DESTATCOURIERCGFS; }
            set { SetValue(ref _DESTATCOURIERCGFS, value, "DESTATCOURIERCGFS"); }
        }
        [Display(Name = "Destat Setup Chg.")]
        public double? DESTATSETUPCHGS
        {
            get { return _DESTATSETUPCHGS; }
            set { SetValue(ref _DESTATSETUPCHGS, value, "DESTATSETUPCHGS"); }
        }
        [Display(Name = "Documentation charges")]
        public double? DOCCHGS
        {
            get { return _DOCCHGS; }
            set { SetValue(ref _DOCCHGS, value, "DOCCHGS"); }
        }
        [Display(Name = "Early - Payin Charges")]
        public double? EPAYINCHGS
        {
            get { return _EPAYINCHGS; }
            set { SetValue(ref _EPAYINCHGS, value, "EPAYINCHGS"); }
        }
        /// <summary>
        /// This amount has a tax caption but sits among the ordinary charges. It is stored
        /// separately from PREDUSERTAXCHGS and SERTAXCHGS near the end of the class, and nothing
        /// links the three.
        /// </summary>
        [Display(Name = "Education Tax")]
        public double? EDUSTAXCHGS
        {
            get { return _EDUSTAXCHGS; }
            set { SetValue(ref _EDUSTAXCHGS, value, "EDUSTAXCHGS"); }
        }
        [Display(Name = "Hold/NDU Request")]
        public double? HOLDNDUREQCHGS
        {
            get { return _HOLDNDUREQCHGS; }
            set { SetValue(ref _HOLDNDUREQCHGS, value, "HOLDNDUREQCHGS"); }
        }
        [Display(Name = "Hold/NDU Request Confirmation ")]
        public double? HOLDNDUREQCNFCHGS
        {
            get { return _HOLDNDUREQCNFCHGS; }
            set { SetValue(ref _HOLDNDUREQCNFCHGS, value, "HOLDNDUREQCNFCHGS"); }
        }
        /// <summary>
        /// The inter-depository amounts form a credit, debit and debit-rejection trio.
        /// INTERTRFREJCHGS follows as its own value and is not part of this trio's arithmetic in
        /// any way.
        /// </summary>
        [Display(Name = "Inter-Depository Credit Instruction ")]
        public double? INTERDPCRCHGS
        {
            get { return _INTERDPCRCHGS; }
            set { SetValue(ref _INTERDPCRCHGS, value, "INTERDPCRCHGS"); }
        }
        [Display(Name = "Inter-Depository Debit Instruction ")]
        public double? INTERDPDRCHGS
        {
            get { return _INTERDPDRCHGS; }
            set { SetValue(ref _INTERDPDRCHGS, value, "INTERDPDRCHGS"); }
        }
        [Display(Name = "Inter-Depository Debit Instruction Rejection ")]
        public double? INTERDPDRREJCHGS
        {
            get { return _INTERDPDRREJCHGS; }
            set { SetValue(ref _INTERDPDRREJCHGS, value, "INTERDPDRREJCHGS"); }
        }
        [Display(Name = "Inter-Transfer Rejection")]
        public double? INTERTRFREJCHGS
        {
            get { return _INTERTRFREJCHGS; }
            set { SetValue(ref _INTERTRFREJCHGS, value, "INTERTRFREJCHGS"); }
        }
        /// <summary>
        /// Property names and captions are independent of each other. Binding uses
        /// INTERNALDEMATREGCHGS while the report header shows the Display Name, so changing one
        /// never changes the other.
        /// </summary>
        [Display(Name = "Internal Demat Rejection")]
        public double? INTERNALDEMATREGCHGS
        {
            get { return _INTERNALDEMATREGCHGS; }
            set { SetValue(ref _INTERNALDEMATREGCHGS, value, "INTERNALDEMATREGCHGS"); }
        }
        [Display(Name = "Internal Destat Rejection")]
        public double? INTERNALDESTATREJCHGS
        {
            get { return _INTERNALDESTATREJCHGS; }
            set { SetValue(ref _INTERNALDESTATREJCHGS, value, "INTERNALDESTATREJCHGS"); }
        }
        /// <summary>
        /// The four internal instruction rejection amounts split one kind of charge by instruction
        /// type: early pay-in, interdepository, off market and on market. A total across all types
        /// needs all four, each coalesced when null.
        /// </summary>
        [Display(Name = "Internal Intruction Rejection - Early Pay In")]
        public double? INTERNALEPAYINREJCHGS
        {
            get { return _INTERNALEPAYINREJCHGS; }
            set { SetValue(ref _INTERNALEPAYINREJCHGS, value, "INTERNALEPAYINREJCHGS"); }
        }
        [Display(Name = "Internal Intruction Rejection - Interdepository")]
        public double? INTERNALINTERDPREGCHGS
        {
            get { return _INTERNALINTERDPREGCHGS; }
            set { SetValue(ref _INTERNALINTERDPREGCHGS, value, "INTERNALINTERDPREGCHGS"); }
        }
        [Display(Name = "Internal Intruction Rejection - Off Market")]
        public double? INTERNALOFFMKTREJCHGS
        {
            get { return _INTERNALOFFMKTREJCHGS; }
            set { SetValue(ref _INTERNALOFFMKTREJCHGS, value, "INTERNALOFFMKTREJCHGS"); }
        }
        [Display(Name = "Internal Intruction Rejection - On Market")]
        public double? INTERNALONMKTREJCHGS
        {
            get { return _INTERNALONMKTREJCHGS; }
            set { SetValue(ref _INTERNALONMKTREJCHGS, value, "INTERNALONMKTREJCHGS"); }
        }
        [Display(Name = "Internal Pledge Rejection")]
        public double? INTERNALPLEDGEREJCHGS
        {
            get { return _INTERNALPLEDGEREJCHGS; }
            set { SetValue(ref _INTERNALPLEDGEREJCHGS, value, "INTERNALPLEDGEREJCHGS"); }
        }
        [Display(Name = "Internal Remat Rejection")]
        public double? INTERNALREMATREJCHGS
        {
            get { return _INTERNALREMATREJCHGS; }
            set { SetValue(ref _INTERNALREMATREJCHGS, value, "INTERNALREMATREJCHGS"); }
        }
        [Display(Name = "Internal Restat Rejection")]
        public double? INTERNARESTATREJCHGS
        {
            get { return _INTERNARESTATREJCHGS; }
            set { SetValue(ref _INTERNARESTATREJCHGS, value, "INTERNARESTATREJCHGS"); }
        }
        /// <summary>
        /// The three numbered KRA amounts are separate properties. One of them can be null while
        /// another holds 0.0 or an amount.
        /// </summary>
        [Display(Name = "KRA Charges")]
        public double? KRACHGS
        {
            get { return _KRACHGS; }
            set { SetValue(ref _KRACHGS, value, "KRACHGS"); }
        }
        [Display(Name = "KRA Charges - II ")]
        public double? KRAIICHGS
        {
            get { return _KRAIICHGS; }
            set { SetValue(ref _KRAIICHGS, value, "KRAIICHGS"); }
        }
        [Display(Name = "KRA Charges - III ")]
        public double? KRAIIICHGS
        {
            get { return _KRAIIICHGS; }
            set { SetValue(ref _KRAIIICHGS, value, "KRAIIICHGS"); }
        }
        [Display(Name = "Late Fees ")]
        public double? LATEFEESCHGS
        {
            get { return _LATEFEESCHGS; }
            set { SetValue(ref _LATEFEESCHGS, value, "LATEFEESCHGS"); }
        }
        /// <summary>
        /// Late pay-in charges are split by instruction type in the same four ways as the internal
        /// rejections above. Any two of the four may differ in whether they hold a value at all.
        /// </summary>
        [Display(Name = "Late Pay in Charges for Early Pay-in ")]
        public double? LATEPAYINEPAINCHGS
        {
            get { return _LATEPAYINEPAINCHGS; }
            set { SetValue(ref _LATEPAYINEPAINCHGS, value, "LATEPAYINEPAINCHGS"); }
        }
        [Display(Name = "Late Pay in Charges for Interdepository ")]
        public double? LATEPAYININTERDPCHGS
        {
            get { return _LATEPAYININTERDPCHGS; }
            set { SetValue(ref _LATEPAYININTERDPCHGS, value, "LATEPAYININTERDPCHGS"); }
        }
        [Display(Name = "Late Pay in Charges for Off Market")]
        public double? LATEPAYINOFFMKTCHGS
        {
            get { return _LATEPAYINOFFMKTCHGS; }
            set { SetValue(ref _LATEPAYINOFFMKTCHGS, value, "LATEPAYINOFFMKTCHGS"); }
        }
        [Display(Name = "Late Pay in Charges for On Market")]
        public double? LATEPAYINONMKTCHGS
        {
            get { return _LATEPAYINONMKTCHGS; }
            set { SetValue(ref _LATEPAYINONMKTCHGS, value, "LATEPAYINONMKTCHGS"); }
        }
        [Display(Name = "Modification Charges")]
        public double? MODIFICATIONCHGS
        {
            get { return _MODIFICATIONCHGS; }
            set { SetValue(ref _MODIFICATIONCHGS, value, "MODIFICATIONCHGS"); }
        }
        /// <summary>
        /// The NSCCL amounts are a credit and debit pair with no rejection counterpart in this
        /// class.
        /// </summary>
        [Display(Name = "NSCCL Credit")]
        public double? NSCCLCRCHGS
        {
            get { return _NSCCLCRCHGS; }
            set { SetValue(ref _NSCCLCRCHGS, value, "NSCCLCRCHGS"); }
        }
        [Display(Name = "NSCCL Debit")]
        public double? NSCCLDRCHGS
        {
            get { return _NSCCLDRCHGS; }
            set { SetValue(ref _NSCCLDRCHGS, value, "NSCCLDRCHGS"); }
        }
        [Display(Name = "Off-Market Inter - Dp Credit")]
        public double? OFFMKTINTERDPCRCHGS
        {
            get { return _OFFMKTINTERDPCRCHGS; }
            set { SetValue(ref _OFFMKTINTERDPCRCHGS, value, "OFFMKTINTERDPCRCHGS"); }
        }
        [Display(Name = "Off-Market Inter - Dp Debit")]
        public double? OFFMKTINTERDPDRCHGS
        {
            get { return _OFFMKTINTERDPDRCHGS; }
            set { SetValue(ref _OFFMKTINTERDPDRCHGS, value, "OFFMKTINTERDPDRCHGS"); }
        }
        /// <summary>
        /// The off-market inter-DP rejection property is named OFFMKTINTERDPREJCHG, without a
        /// trailing S. Binding by name must use that exact form.
        /// </summary>
        [Display(Name = "Off-Market Inter - Dp Debit Rejection")]
        public double? OFFMKTINTERDPREJCHG
        {
            get { return _OFFMKTINTERDPREJCHG; }
            set { SetValue(ref _OFFMKTINTERDPREJCHG, value, "OFFMKTINTERDPREJCHG"); }
        }
        [Display(Name = "Off-Market Intra - DP Credit")]
        public double? OFFMKTINTRADPCRCHGS
        {
            get { return _OFFMKTINTRADPCRCHGS; }
            set { SetValue(ref _OFFMKTINTRADPCRCHGS, value, "OFFMKTINTRADPCRCHGS"); }
        }
        [Display(Name = "Off-Market Intra - DP Debit")]
        public double? OFFMKTINTRADPDRCHGS
        {
            get { return _OFFMKTINTRADPDRCHGS; }
            set { SetValue(ref _OFFMKTINTRADPDRCHGS, value, "OFFMKTINTRADPDRCHGS"); }
        }
        /// <summary>
        /// Although its caption groups it with the off-market intra-DP amounts, this property is
        /// named INTRADPDREJCHGS with no OFFMKT prefix. Any name-based mapping must use that name.
        /// </summary>
        [Display(Name = "Off-Market Intra - DP Debit Rejection")]
        public double? INTRADPDREJCHGS
        {
            get { return _INTRADPDREJCHGS; }
            set { SetValue(ref _INTRADPDREJCHGS, value, "INTRADPDREJCHGS"); }
        }
        /// <summary>
        /// On-market credit is split by destination into three amounts, followed by the on-market
        /// debit and the debit rejection. The curly braces in the captions are plain text in the
        /// Name string.
        /// </summary>
        [Display(Name = "On-Market Credit { From Exchange }")]
        public double? ONMKTCRFROMEXCHCHGS
        {
            get { return _ONMKTCRFROMEXCHCHGS; }
            set { SetValue(ref _ONMKTCRFROMEXCHCHGS, value, "ONMKTCRFROMEXCHCHGS"); }
        }
        [Display(Name = "On-Market Credit { To Principal A/c }")]
        public double? ONMKTCRTOPRINCIPALCHGS
        {
            get { return _ONMKTCRTOPRINCIPALCHGS; }
            set { SetValue(ref _ONMKTCRTOPRINCIPALCHGS, value, "ONMKTCRTOPRINCIPALCHGS"); }
        }
        [Display(Name = "On-Market Credit { To Specified A/c }")]
        public double? ONMKTCRTOSPECCHGS
        {
            get { return _ONMKTCRTOSPECCHGS; }
            set { SetValue(ref _ONMKTCRTOSPECCHGS, value, "ONMKTCRTOSPECCHGS"); }
        }
        [Display(Name = "On-Market Debit")]
        public double? ONMKTDRCHGS
        {
            get { return _ONMKTDRCHGS; }
            set { SetValue(ref _ONMKTDRCHGS, value, "ONMKTDRCHGS"); }
        }
        [Display(Name = "On-Market Debit Rejection")]
        public double? ONMKTDRREJCHGS
        {
            get { return _ONMKTDRREJCHGS; }
            set { SetValue(ref _ONMKTDRREJCHGS, value, "ONMKTDRREJCHGS"); }
        }
        [Display(Name = "Other Charges")]
        public double? OTHERCHGS
        {
            get { return _OTHERCHGS; }
            set { SetValue(ref _OTHERCHGS, value, "OTHERCHGS"); }
        }
        /// <summary>
        /// The overdue amounts are a credit and debit pair, each stored independently.
        /// </summary>
        [Display(Name = "Overdue Credit Charges")]
        public double? OVERDUECRCHGS
        {
            get { return _OVERDUECRCHGS; }
            set { SetValue(ref _OVERDUECRCHGS, value, "OVERDUECRCHGS"); }
        }
        [Display(Name = "Overdue Debit Charges")]
        public double? OVERDUEDRCHGS
        {
            get { return _OVERDUEDRCHGS; }
            set { SetValue(ref _OVERDUEDRCHGS, value, "OVERDUEDRCHGS"); }
        }
        /// <summary>
        /// The per-bill and yearly fixed charges are separate properties, and the yearly one
        /// appears much further down. Neither is derived from the other, nor from any count of
        /// bills.
        /// </summary>
        [Display(Name = "Per Bill Fixed Charges")]
        public double? PERBILLFIXEDCHGS
        {
            get { return _PERBILLFIXEDCHGS; }
            set { SetValue(ref _PERBILLFIXEDCHGS, value, "PERBILLFIXEDCHGS"); }
        }
        /// <summary>
        /// Pledge closure, creation and invocation are followed by the pledgee closure and
        /// confirmation amounts. All five are separate values, and the pledgee names differ from
        /// the pledge names only by the extra E.
        /// </summary>
        [Display(Name = "Pledge Closure")]
        public double? PLEDGECLOSURECHGS
        {
            get { return _PLEDGECLOSURECHGS; }
            set { SetValue(ref _PLEDGECLOSURECHGS, value, "PLEDGECLOSURECHGS"); }
        }
        [Display(Name = "Pledge Creation")]
        public double? PLEDGECREATIONCHGS
        {
            get { return _PLEDGECREATIONCHGS; }
            set { SetValue(ref _PLEDGECREATIONCHGS, value, "PLEDGECREATIONCHGS"); }
        }
        [Display(Name = "Pledge Invocation")]
        public double? PLEDGEINVOCCHGS
        {
            get { return _PLEDGEINVOCCHGS; }
            set { SetValue(ref _PLEDGEINVOCCHGS, value, "PLEDGEINVOCCHGS"); }
        }
        [Display(Name = "Pledgee Closure")]
        public double? PLEDGEECLOSURECHGS
        {
            get { return _PLEDGEECLOSURECHGS; }
            set { SetValue(ref _PLEDGEECLOSURECHGS, value, "PLEDGEECLOSURECHGS"); }
        }
        [Display(Name = "Pledgee Confirmation")]
        public double? PLEDGEECNFCHGS
        {
            get { return _PLEDGEECNFCHGS; }
            set { SetValue(ref _PLEDGEECNFCHGS, value, "PLEDGEECNFCHGS"); }
        }
        [Display(Name = "POA Stamp Paper and Notary Charges")]
        public double? POACHGS
        {
            get { return _POACHGS; }
            set { SetValue(ref _POACHGS, value, "POACHGS"); }
        }
        [Display(Name = "Postal Charges")]
        public double? POSTALCHGS
        {
            get { return _POSTALCHGS; }
            set { SetValue(ref _POSTALCHGS, value, "POSTALCHGS"); }
        }
        /// <summary>
        /// The remat and restat properties are grouped here, even though their fields are declared
        /// after the margin and CUSPA fields. Each property still maps to its field only through
        /// its own getter and setter.
        /// </summary>
        [Display(Name = "Rematerialization - Setup")]
        public double? REMATSETUPCHGS
        {
            get { return _REMATSETUPCHGS; }
            set { SetValue(ref _REMATSETUPCHGS, value, "REMATSETUPCHGS"); }
        }
        [Display(Name = "Rematerialization Charges")]
        public double? REMATCHGS
        {
            get { return _REMATCHGS; }
            set { SetValue(ref _REMATCHGS, value, "REMATCHGS"); }
        }
        [Display(Name = "Restat Confirm Chg.")]
        public double? RESTATCNFCHGS
        {
            get { return _RESTATCNFCHGS; }
            set { SetValue(ref _RESTATCNFCHGS, value, "RESTATCNFCHGS"); }
        }
        [Display(Name = "Restat Courier Chg.")]
        public double? RESTATCOURIERCHGS
        {
            get { return _RESTATCOURIERCHGS; }
            set { SetValue(ref _RESTATCOURIERCHGS, value, "RESTATCOURIERCHGS"); }
        }
        /// <summary>
        /// The restat setup property is spelled RESTASETUPCHGS, and its field and SetValue literal
        /// match that spelling, so name-based access must use it.
        /// </summary>
        [Display(Name = "Restat Setup Chg.")]
        public double? RESTASETUPCHGS
        {
            get { return _RESTASETUPCHGS; }
            set { SetValue(ref _RESTASETUPCHGS, value, "RESTASETUPCHGS"); }
        }
        /// <summary>
        /// From here, the margin, MTF, CAS, DDPI and CUSPA properties use lower-case or mixed-case
        /// names, and their SetValue literals repeat that exact casing. Because C# names are
        /// case-sensitive, any reflection or column mapping by name must match it.
        /// </summary>
        [Display(Name = "Margin Pl Creation Chg.")]
        public double? marplcreationchgs
        {
            get { return _marplcreationchgs; }
            set { SetValue(ref _marplcreationchgs, value, "marplcreationchgs"); }
        }
        [Display(Name = "Re-Margin Pl Creation Chg.")]
        public double? marreplcreationchgs
        {
            get { return _marreplcreationchgs; }
            set { SetValue(ref _marreplcreationchgs, value, "marreplcreationchgs"); }
        }
        [Display(Name = "Margin Pl Close Chg.")]
        public double? marplclosechgs
        {
            get { return _marplclosechgs; }
            set { SetValue(ref _marplclosechgs, value, "marplclosechgs"); }
        }
        [Display(Name = "Re-Margin Pl Close Chg.")]
        public double? marreplclosechgs
        {
            get { return _marreplclosechgs; }
            set { SetValue(ref _marreplclosechgs, value, "marreplclosechgs"); }
        }
        /// <summary>
        /// MTFcreationchgs carries a setup caption but a creation name. Bind by the name and show
        /// the caption.
        /// </summary>
        [Display(Name = "MTF Pl Setup Chg.")]
        public double? MTFcreationchgs
        {
            get { return _MTFcreationchgs; }
            set { SetValue(ref _MTFcreationchgs, value, "MTFcreationchgs"); }
        }
        [Display(Name = "MTF Pl Close Chg.")]
        public double? MTFplclosechgs
        {
            get { return _MTFplclosechgs; }
            set { SetValue(ref _MTFplclosechgs, value, "MTFplclosechgs"); }
        }
        [Display(Name = "Margin Pl Close Confirm  Chg.")]
        public double? marplcloseconfirmchgs
        {
            get { return _marplcloseconfirmchgs; }
            set { SetValue(ref _marplcloseconfirmchgs, value, "marplcloseconfirmchgs"); }
        }
        /// <summary>
        /// The margin and re-margin pledge amounts run parallel: creation, close, close-confirm and
        /// invocation. Each is stored on its own, and the re-margin amounts are not computed from
        /// the margin ones.
        /// </summary>
        [Display(Name = "Re-Margin Pl Invocation Chg.")]
        public double? marreplinvocationchgs
        {
            get { return _marreplinvocationchgs; }
            set { SetValue(ref _marreplinvocationchgs, value, "marreplinvocationchgs"); }
        }
        [Display(Name = "Margin Pl Invocation Chg.")]
        public double? marplinvocationchgs
        {
            get { return _marplinvocationchgs; }
            set { SetValue(ref _marplinvocationchgs, value, "marplinvocationchgs"); }
        }
        [Display(Name = "MTF Invocation Chg.")]
        public double? MTFinvocationchgs
        {
            get { return _MTFinvocationchgs; }
            set { SetValue(ref _MTFinvocationchgs, value, "MTFinvocationchgs"); }
        }
        /// <summary>
        /// The two CAS mode amounts, physical and electronic, are separate values. A row can hold
        /// either one, both, or neither as null.
        /// </summary>
        [Display(Name = "CAS Mode Physical")]
        public double? casmodephyschg
        {
            get { return _casmodephyschg; }
            set { SetValue(ref _casmodephyschg, value, "casmodephyschg"); }
        }
        [Display(Name = "CASE Mode - Electronic")]
        public double? casmodeelecchg
        {
            get { return _casmodeelecchg; }
            set { SetValue(ref _casmodeelecchg, value, "casmodeelecchg"); }
        }
        [Display(Name = "CDSL AMC")]
        public double? cdslamcchg
        {
            get { return _cdslamcchg; }
            set { SetValue(ref _cdslamcchg, value, "cdslamcchg"); }
        }
        [Display(Name = "Unpledge Chg (Auto CA)")]
        public double? unplautocachg
        {
            get { return _unplautocachg; }
            set { SetValue(ref _unplautocachg, value, "unplautocachg"); }
        }
        [Display(Name = "DDPI-Poa Charges")]
        public double? ddpichg
        {
            get { return _ddpichg; }
            set { SetValue(ref _ddpichg, value, "ddpichg"); }
        }
        /// <summary>
        /// These two re-pledge amounts for the pledger are kept apart from the re-margin creation
        /// and close amounts above. A total of re-pledge charges must decide which of them to
        /// include.
        /// </summary>
        [Display(Name = "Margin Re-Pledge Creation For pledger")]
        public double? marreplcreatepledger
        {
            get { return _marreplcreatepledger; }
            set { SetValue(ref _marreplcreatepledger, value, "marreplcreatepledger"); }
        }
        [Display(Name = "Margin Re-Pledge Closure For Pledger")]
        public double? marreplclospledger
        {
            get { return _marreplclospledger; }
            set { SetValue(ref _marreplclospledger, value, "marreplclospledger"); }
        }
        /// <summary>
        /// The three CUSPA amounts (pledge, unpledge and confiscate creation) are independent
        /// nullable values, and none of them is folded into the earlier pledge properties.
        /// </summary>
        [Display(Name = "Pledge creation charges for CUSPA")]
        public double? plcreatcuspa
        {
            get { return _plcreatcuspa; }
            set { SetValue(ref _plcreatcuspa, value, "plcreatcuspa"); }
        }
        [Display(Name = "UnPledge creation charges for CUSPA")]
        public double? unplcreatcuspa
        {
            get { return _unplcreatcuspa; }
            set { SetValue(ref _unplcreatcuspa, value, "unplcreatcuspa"); }
        }
        [Display(Name = "Confiscate creation charges for CUSPA")]
        public double? confcreatcuspa
        {
            get { return _confcreatcuspa; }
            set { SetValue(ref _confcreatcuspa, value, "confcreatcuspa"); }
        }
        [Display(Name = "Settlement Charges")]
        public double? SETTLEMENTCHGS
        {
            get { return _SETTLEMENTCHGS; }
            set { SetValue(ref _SETTLEMENTCHGS, value, "SETTLEMENTCHGS"); }
        }
        /// <summary>
        /// Slip book and yearly fixed charges are the last of the charge properties. Everything
        /// after them is the bill total, the round-off and the taxes.
        /// </summary>
        [Display(Name = "Slip Book Charges")]
        public double? SLIPBOOKCHGS
        {
            get { return _SLIPBOOKCHGS; }
            set { SetValue(ref _SLIPBOOKCHGS, value, "SLIPBOOKCHGS"); }
        }
        [Display(Name = "Yearly Fixed charges")]
        public double? YEARLYFIXEDCHGS
        {
            get { return _YEARLYFIXEDCHGS; }
            set { SetValue(ref _YEARLYFIXEDCHGS, value, "YEARLYFIXEDCHGS"); }
        }
        /// <summary>
        /// NBILLAMOUNT is only what was assigned to it. For example, if AMCCHGS is 300.0 and every
        /// other charge is null, NBILLAMOUNT still reads whatever was set, or null if it was never
        /// set, because no getter computes it.
        /// </summary>
        [Display(Name = "Bill Amount")]
        public double? NBILLAMOUNT
        {
            get { return _NBILLAMOUNT; }
            set { SetValue(ref _NBILLAMOUNT, value, "NBILLAMOUNT"); }
        }
        /// <summary>
        /// NDIFFCHG holds the round-off exactly as supplied. As a double? it can be negative,
        /// positive, zero or null, and nothing here applies it to NBILLAMOUNT.
        /// </summary>
        [Display(Name = "Round Off")]
        public double? NDIFFCHG
        {
            get { return _NDIFFCHG; }
            set { SetValue(ref _NDIFFCHG, value, "NDIFFCHG"); }
        }
        /// <summary>
        /// The four GST-style amounts are stored side by side with no rule tying them together in
        /// this class. A row can carry any combination of them, including all four null.
        /// </summary>
        [Display(Name = "CGST")]
        public double? NCGSTSTAX
        {
            get { return _NCGSTSTAX; }
            set { SetValue(ref _NCGSTSTAX, value, "NCGSTSTAX"); }
        }
        [Display(Name = "SGST")]
        public double? NSGSTSTAX
        {
            get { return _NSGSTSTAX; }
            set { SetValue(ref _NSGSTSTAX, value, "NSGSTSTAX"); }
        }
        [Display(Name = "IGST")]
        public double? NIGSTSTAX
        {
            get { return _NIGSTSTAX; }
            set { SetValue(ref _NIGSTSTAX, value, "NIGSTSTAX"); }
        }
        [Display(Name = "UGST")]
        public double? NUGSTSTAX
        {
            get { return _NUGSTSTAX; }
            set { SetValue(ref _NUGSTSTAX, value, "NUGSTSTAX"); }
        }
        /// <summary>
        /// Service tax and the education service tax are kept in their own properties, apart from
        /// EDUSTAXCHGS in the charge list. A tax total over a row has to decide which of these to
        /// add.
        /// </summary>
        [Display(Name = "Service Tax")]
        public double? SERTAXCHGS
        {
            get { return _SERTAXCHGS; }
            set { SetValue(ref _SERTAXCHGS, value, "SERTAXCHGS"); }
        }
        [Display(Name = "Primary education service tax")]
        public double? PREDUSERTAXCHGS
        {
            get { return _PREDUSERTAXCHGS; }
            set { SetValue(ref _PREDUSERTAXCHGS, value, "PREDUSERTAXCHGS"); }
        }

        /// <summary>
        /// Each cess amount is a separate nullable value and is not derived from service tax or
        /// from the bill amount.
        /// </summary>
        [Display(Name = "Krishi Kalyan Cess ")]
        public double? KRISHIKALYANCHGS
        {
            get { return _KRISHIKALYANCHGS; }
            set { SetValue(ref _KRISHIKALYANCHGS, value, "KRISHIKALYANCHGS"); }
        }

        [Display(Name = "SWACH BHARAT")]
        public double? SWACHBHARATCHGS
        {
            get { return _SWACHBHARATCHGS; }
            set { SetValue(ref _SWACHBHARATCHGS, value, "SWACHBHARATCHGS"); }
        }

        /// <summary>
        /// This is the last amount on the row. Like the others, it is stored and exposed as set,
        /// and null stays distinct from 0.0.
        /// </summary>
        [Display(Name = "KERALA FLOOD CESS")]
        public double? KERALAFLOODCHGS
        {
            get { return _KERALAFLOODCHGS; }
            set { SetValue(ref _KERALAFLOODCHGS, value, "KERALAFLOODCHGS"); }
        }

        #endregion

    }
}
