/*
 * Everything the client master saves for one account, one section a property (base,
 * back-office, holders, nominees, guardians, KYC, POA, PMS), plus the sections and
 * import files of the modify screen.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Gathers a client account's many sections into one object, where each section is its own SC
    /// object or a string held in a private field. A section is replaced only through the inherited
    /// SetValue, which gets the property's nameof name. Several properties share one type, so the
    /// create and modify parts use the same shape for base, back-office third, and second and third
    /// holder data. Twelve string slots carry import file names, and one dictionary carries
    /// signature images as raw bytes. This class creates no section itself and has no initializers,
    /// so each property reads null until it is assigned.
    /// </summary>
    public class ClientParamSC : ModelBase<ClientParamSC>
    {
        private BOPOAHolderSC _BOPOAHolderSC; public BOPOAHolderSC BOPOAHolderSC { get { return _BOPOAHolderSC; } set { SetValue(ref _BOPOAHolderSC, value, nameof(BOPOAHolderSC)); } }
        /// <summary>
        /// The back-office sections are four distinct types, listed here in alphabetical order
        /// (First, Fourth, Second, Third) rather than in their numbered order.
        /// </summary>
        private BackOfficeFirstSC _BackOfficeFirstSC; public BackOfficeFirstSC BackOfficeFirstSC { get { return _BackOfficeFirstSC; } set { SetValue(ref _BackOfficeFirstSC, value, nameof(BackOfficeFirstSC)); } }
        private BackOfficeFourthSC _BackOfficeFourthSC; public BackOfficeFourthSC BackOfficeFourthSC { get { return _BackOfficeFourthSC; } set { SetValue(ref _BackOfficeFourthSC, value, nameof(BackOfficeFourthSC)); } }
        private BackOfficeSecondSC _BackOfficeSecondSC; public BackOfficeSecondSC BackOfficeSecondSC { get { return _BackOfficeSecondSC; } set { SetValue(ref _BackOfficeSecondSC, value, nameof(BackOfficeSecondSC)); } }
        private BackOfficeThirdSC _BackOfficeThirdSC; public BackOfficeThirdSC BackOfficeThirdSC { get { return _BackOfficeThirdSC; } set { SetValue(ref _BackOfficeThirdSC, value, nameof(BackOfficeThirdSC)); } }
        private CKYCDetailsSC _CKYCDetailsSC; public CKYCDetailsSC CKYCDetailsSC { get { return _CKYCDetailsSC; } set { SetValue(ref _CKYCDetailsSC, value, nameof(CKYCDetailsSC)); } }
        /// <summary>
        /// These two strings sit beside the typed nominee sections rather than inside them, and
        /// nothing here keeps them in step with NomineeSC2 or NomineeSC3.
        /// </summary>
        private string _CNOMINEE2ANDNOMINEE3DETAILS; public string CNOMINEE2ANDNOMINEE3DETAILS { get { return _CNOMINEE2ANDNOMINEE3DETAILS; } set { SetValue(ref _CNOMINEE2ANDNOMINEE3DETAILS, value, nameof(CNOMINEE2ANDNOMINEE3DETAILS)); } }
        private string _CNOMINEE2ANDNOMINEE3GUARDIANDETAILS; public string CNOMINEE2ANDNOMINEE3GUARDIANDETAILS { get { return _CNOMINEE2ANDNOMINEE3GUARDIANDETAILS; } set { SetValue(ref _CNOMINEE2ANDNOMINEE3GUARDIANDETAILS, value, nameof(CNOMINEE2ANDNOMINEE3GUARDIANDETAILS)); } }
        /// <summary>
        /// ClientBaseSC is also the type of ModifyBankDetails and ModifyOtherDetails, so a member
        /// added to that type appears in all three. The three are separate instances only if
        /// callers assign separate objects; one object assigned to two of them is shared.
        /// </summary>
        private ClientBaseSC _ClientBaseSC; public ClientBaseSC ClientBaseSC { get { return _ClientBaseSC; } set { SetValue(ref _ClientBaseSC, value, nameof(ClientBaseSC)); } }
        private KRADetailsSC _KRADetailsSC; public KRADetailsSC KRADetailsSC { get { return _KRADetailsSC; } set { SetValue(ref _KRADetailsSC, value, nameof(KRADetailsSC)); } }
        private KRANonIndHolderSC _KRANonIndHolderSC; public KRANonIndHolderSC KRANonIndHolderSC { get { return _KRANonIndHolderSC; } set { SetValue(ref _KRANonIndHolderSC, value, nameof(KRANonIndHolderSC)); } }
        private MinorSC _MinorDetailSC; public MinorSC MinorDetailSC { get { return _MinorDetailSC; } set { SetValue(ref _MinorDetailSC, value, nameof(MinorDetailSC)); } }
        /// <summary>
        /// The signature section's type comes from the ClientModify namespace rather than Client,
        /// so its full name is written out here.
        /// </summary>
        private BelmeRa.Model.Masters.ClientModify.BOSignatureSC _ModifyBOSignatureSC; public BelmeRa.Model.Masters.ClientModify.BOSignatureSC ModifyBOSignatureSC { get { return _ModifyBOSignatureSC; } set { SetValue(ref _ModifyBOSignatureSC, value, nameof(ModifyBOSignatureSC)); } }
        private ClientBaseSC _ModifyBankDetails; public ClientBaseSC ModifyBankDetails { get { return _ModifyBankDetails; } set { SetValue(ref _ModifyBankDetails, value, nameof(ModifyBankDetails)); } }
        private ClientBaseSC _ModifyOtherDetails; public ClientBaseSC ModifyOtherDetails { get { return _ModifyOtherDetails; } set { SetValue(ref _ModifyOtherDetails, value, nameof(ModifyOtherDetails)); } }
        /// <summary>
        /// ModifyPermanentSC reuses BackOfficeThirdSC, the same type as the BackOfficeThirdSC
        /// property above, so edits to that type affect both.
        /// </summary>
        private BackOfficeThirdSC _ModifyPermanentSC; public BackOfficeThirdSC ModifyPermanentSC { get { return _ModifyPermanentSC; } set { SetValue(ref _ModifyPermanentSC, value, nameof(ModifyPermanentSC)); } }
        /// <summary>
        /// Second and third holder edits both use SecondThirdHolderSC, the same type as the
        /// SecondThirdHolderSC property further down. Which holder an instance stands for is set
        /// only by which property holds it.
        /// </summary>
        private SecondThirdHolderSC _ModifySecondHolderSC; public SecondThirdHolderSC ModifySecondHolderSC { get { return _ModifySecondHolderSC; } set { SetValue(ref _ModifySecondHolderSC, value, nameof(ModifySecondHolderSC)); } }
        private SecondThirdHolderSC _ModifyThirdHolderSC; public SecondThirdHolderSC ModifyThirdHolderSC { get { return _ModifyThirdHolderSC; } set { SetValue(ref _ModifyThirdHolderSC, value, nameof(ModifyThirdHolderSC)); } }
        private UCCSC _ModifyUCCHolderSC; public UCCSC ModifyUCCHolderSC { get { return _ModifyUCCHolderSC; } set { SetValue(ref _ModifyUCCHolderSC, value, nameof(ModifyUCCHolderSC)); } }
        /// <summary>
        /// The three nominee sections are three different types, NomineeSC, NomineeSC2 and
        /// NomineeSC3, so a member added to one type doesn't carry over to the others.
        /// </summary>
        private NomineeSC _NomineeSC; public NomineeSC NomineeSC { get { return _NomineeSC; } set { SetValue(ref _NomineeSC, value, nameof(NomineeSC)); } }
        private NomineeSC2 _NomineeSC2; public NomineeSC2 NomineeSC2 { get { return _NomineeSC2; } set { SetValue(ref _NomineeSC2, value, nameof(NomineeSC2)); } }
        private NomineeSC3 _NomineeSC3; public NomineeSC3 NomineeSC3 { get { return _NomineeSC3; } set { SetValue(ref _NomineeSC3, value, nameof(NomineeSC3)); } }
        private PMSDetailsSC _PMSDetailsSC; public PMSDetailsSC PMSDetailsSC { get { return _PMSDetailsSC; } set { SetValue(ref _PMSDetailsSC, value, nameof(PMSDetailsSC)); } }
        private POAGardianSC _POAGardianSC; public POAGardianSC POAGardianSC { get { return _POAGardianSC; } set { SetValue(ref _POAGardianSC, value, nameof(POAGardianSC)); } }
        private SecondThirdHolderSC _SecondThirdHolderSC; public SecondThirdHolderSC SecondThirdHolderSC { get { return _SecondThirdHolderSC; } set { SetValue(ref _SecondThirdHolderSC, value, nameof(SecondThirdHolderSC)); } }
        /// <summary>
        /// The twelve file-name slots are listed in ordinal string order, so 10, 11 and 12 sit
        /// between 1 and 2. Only the number in each name, not its position in the list, tells the
        /// slots apart.
        /// </summary>
        private string _iCImportFileName1; public string iCImportFileName1 { get { return _iCImportFileName1; } set { SetValue(ref _iCImportFileName1, value, nameof(iCImportFileName1)); } }
        private string _iCImportFileName10; public string iCImportFileName10 { get { return _iCImportFileName10; } set { SetValue(ref _iCImportFileName10, value, nameof(iCImportFileName10)); } }
        private string _iCImportFileName11; public string iCImportFileName11 { get { return _iCImportFileName11; } set { SetValue(ref _iCImportFileName11, value, nameof(iCImportFileName11)); } }
        private string _iCImportFileName12; public string iCImportFileName12 { get { return _iCImportFileName12; } set { SetValue(ref _iCImportFileName12, value, nameof(iCImportFileName12)); } }
        private string _iCImportFileName2; public string iCImportFileName2 { get { return _iCImportFileName2; } set { SetValue(ref _iCImportFileName2, value, nameof(iCImportFileName2)); } }
        private string _iCImportFileName3; public string iCImportFileName3 { get { return _iCImportFileName3; } set { SetValue(ref _iCImportFileName3, value, nameof(iCImportFileName3)); } }
        private string _iCImportFileName4; public string iCImportFileName4 { get { return _iCImportFileName4; } set { SetValue(ref _iCImportFileName4, value, nameof(iCImportFileName4)); } }
        private string _iCImportFileName5; public string iCImportFileName5 { get { return _iCImportFileName5; } set { SetValue(ref _iCImportFileName5, value, nameof(iCImportFileName5)); } }
        private string _iCImportFileName6; public string iCImportFileName6 { get { return _iCImportFileName6; } set { SetValue(ref _iCImportFileName6, value, nameof(iCImportFileName6)); } }
        private string _iCImportFileName7; public string iCImportFileName7 { get { return _iCImportFileName7; } set { SetValue(ref _iCImportFileName7, value, nameof(iCImportFileName7)); } }
        private string _iCImportFileName8; public string iCImportFileName8 { get { return _iCImportFileName8; } set { SetValue(ref _iCImportFileName8, value, nameof(iCImportFileName8)); } }
        private string _iCImportFileName9; public string iCImportFileName9 { get { return _iCImportFileName9; } set { SetValue(ref _iCImportFileName9, value, nameof(iCImportFileName9)); } }
        /// <summary>
        /// Assigning a new dictionary goes through SetValue, but adding, removing or overwriting an
        /// entry changes the existing dictionary without calling this setter. Keys use the default
        /// case-sensitive string comparison, so keys that differ only in case are distinct entries.
        /// Add with an existing key throws ArgumentException, while the indexer overwrites the
        /// entry.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, byte[]> _ModifyBOSingnatureImages; public System.Collections.Generic.Dictionary<string, byte[]> ModifyBOSingnatureImages { get { return _ModifyBOSingnatureImages; } set { SetValue(ref _ModifyBOSingnatureImages, value, nameof(ModifyBOSingnatureImages)); } }
    }
}
