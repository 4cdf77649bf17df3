/*
 * The central KYC details of the holders of an account (fields suffixed 1 to 3 per
 * holder): identifiers, names, maiden and parent names, addresses and document codes.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds ninety-six properties in thirty-two groups of three, one property for each slot
    /// numbered 1, 2 and 3. Thirty groups are strings, one group holds non-nullable DateTime
    /// declaration dates and one group holds int reference numbers. Each property has its own
    /// underscore field and writes it through SetValue of ModelBase&lt;CKYCDetailsSC&gt; with its
    /// nameof name. The three slots of a group never share storage, and nothing here fills slot 2
    /// or 3 from slot 1. A name built by appending a slot digit, such as CCKYCNOCKYC plus 2, has to
    /// match these exact spellings.
    /// </summary>
    public class CKYCDetailsSC : ModelBase<CKYCDetailsSC>
    {
        /// <summary>
        /// Each CACTYPECODECKYC slot is a string that stays null until set; an empty string and
        /// null are different values, and the setter does not turn one into the other before
        /// SetValue.
        /// </summary>
        private string _CACTYPECODECKYC1; public string CACTYPECODECKYC1 { get { return _CACTYPECODECKYC1; } set { SetValue(ref _CACTYPECODECKYC1, value, nameof(CACTYPECODECKYC1)); } }
        private string _CACTYPECODECKYC2; public string CACTYPECODECKYC2 { get { return _CACTYPECODECKYC2; } set { SetValue(ref _CACTYPECODECKYC2, value, nameof(CACTYPECODECKYC2)); } }
        private string _CACTYPECODECKYC3; public string CACTYPECODECKYC3 { get { return _CACTYPECODECKYC3; } set { SetValue(ref _CACTYPECODECKYC3, value, nameof(CACTYPECODECKYC3)); } }
        /// <summary>
        /// CAPPMAIDENNAMECKYC and CAPPMAIDENPREFIXCKYC below are separate groups, and this class
        /// holds no combined form of prefix and name.
        /// </summary>
        private string _CAPPMAIDENNAMECKYC1; public string CAPPMAIDENNAMECKYC1 { get { return _CAPPMAIDENNAMECKYC1; } set { SetValue(ref _CAPPMAIDENNAMECKYC1, value, nameof(CAPPMAIDENNAMECKYC1)); } }
        private string _CAPPMAIDENNAMECKYC2; public string CAPPMAIDENNAMECKYC2 { get { return _CAPPMAIDENNAMECKYC2; } set { SetValue(ref _CAPPMAIDENNAMECKYC2, value, nameof(CAPPMAIDENNAMECKYC2)); } }
        private string _CAPPMAIDENNAMECKYC3; public string CAPPMAIDENNAMECKYC3 { get { return _CAPPMAIDENNAMECKYC3; } set { SetValue(ref _CAPPMAIDENNAMECKYC3, value, nameof(CAPPMAIDENNAMECKYC3)); } }
        /// <summary>
        /// A prefix slot pairs with the name slot of the same digit only by that digit; nothing
        /// here checks that a slot with a prefix also has a name.
        /// </summary>
        private string _CAPPMAIDENPREFIXCKYC1; public string CAPPMAIDENPREFIXCKYC1 { get { return _CAPPMAIDENPREFIXCKYC1; } set { SetValue(ref _CAPPMAIDENPREFIXCKYC1, value, nameof(CAPPMAIDENPREFIXCKYC1)); } }
        private string _CAPPMAIDENPREFIXCKYC2; public string CAPPMAIDENPREFIXCKYC2 { get { return _CAPPMAIDENPREFIXCKYC2; } set { SetValue(ref _CAPPMAIDENPREFIXCKYC2, value, nameof(CAPPMAIDENPREFIXCKYC2)); } }
        private string _CAPPMAIDENPREFIXCKYC3; public string CAPPMAIDENPREFIXCKYC3 { get { return _CAPPMAIDENPREFIXCKYC3; } set { SetValue(ref _CAPPMAIDENPREFIXCKYC3, value, nameof(CAPPMAIDENPREFIXCKYC3)); } }
        /// <summary>
        /// These codes are held as text, so comparing one with a number needs a parse, and "01" and
        /// "1" are different strings.
        /// </summary>
        private string _CAPPTYPECODECKYC1; public string CAPPTYPECODECKYC1 { get { return _CAPPTYPECODECKYC1; } set { SetValue(ref _CAPPTYPECODECKYC1, value, nameof(CAPPTYPECODECKYC1)); } }
        private string _CAPPTYPECODECKYC2; public string CAPPTYPECODECKYC2 { get { return _CAPPTYPECODECKYC2; } set { SetValue(ref _CAPPTYPECODECKYC2, value, nameof(CAPPTYPECODECKYC2)); } }
        private string _CAPPTYPECODECKYC3; public string CAPPTYPECODECKYC3 { get { return _CAPPTYPECODECKYC3; } set { SetValue(ref _CAPPTYPECODECKYC3, value, nameof(CAPPTYPECODECKYC3)); } }
        /// <summary>
        /// CCKYCNOCKYC is a string, while NCKYCREFERENCENOCKYC at the end of the class is an int,
        /// so only this group can hold leading zeros or more than ten digits.
        /// </summary>
        private string _CCKYCNOCKYC1; public string CCKYCNOCKYC1 { get { return _CCKYCNOCKYC1; } set { SetValue(ref _CCKYCNOCKYC1, value, nameof(CCKYCNOCKYC1)); } }
        private string _CCKYCNOCKYC2; public string CCKYCNOCKYC2 { get { return _CCKYCNOCKYC2; } set { SetValue(ref _CCKYCNOCKYC2, value, nameof(CCKYCNOCKYC2)); } }
        private string _CCKYCNOCKYC3; public string CCKYCNOCKYC3 { get { return _CCKYCNOCKYC3; } set { SetValue(ref _CCKYCNOCKYC3, value, nameof(CCKYCNOCKYC3)); } }
        /// <summary>
        /// Remarks are free strings with no length check in the setter, and one slot's remark has
        /// no effect on the others.
        /// </summary>
        private string _CCKYCREMARKCKYC1; public string CCKYCREMARKCKYC1 { get { return _CCKYCREMARKCKYC1; } set { SetValue(ref _CCKYCREMARKCKYC1, value, nameof(CCKYCREMARKCKYC1)); } }
        private string _CCKYCREMARKCKYC2; public string CCKYCREMARKCKYC2 { get { return _CCKYCREMARKCKYC2; } set { SetValue(ref _CCKYCREMARKCKYC2, value, nameof(CCKYCREMARKCKYC2)); } }
        private string _CCKYCREMARKCKYC3; public string CCKYCREMARKCKYC3 { get { return _CCKYCREMARKCKYC3; } set { SetValue(ref _CCKYCREMARKCKYC3, value, nameof(CCKYCREMARKCKYC3)); } }
        /// <summary>
        /// CCKYCRESPONSEREFNOCKYC is kept apart from both CCKYCNOCKYC and NCKYCREFERENCENOCKYC; the
        /// three groups are set independently, and the class does not keep them consistent with
        /// each other.
        /// </summary>
        private string _CCKYCRESPONSEREFNOCKYC1; public string CCKYCRESPONSEREFNOCKYC1 { get { return _CCKYCRESPONSEREFNOCKYC1; } set { SetValue(ref _CCKYCRESPONSEREFNOCKYC1, value, nameof(CCKYCRESPONSEREFNOCKYC1)); } }
        private string _CCKYCRESPONSEREFNOCKYC2; public string CCKYCRESPONSEREFNOCKYC2 { get { return _CCKYCRESPONSEREFNOCKYC2; } set { SetValue(ref _CCKYCRESPONSEREFNOCKYC2, value, nameof(CCKYCRESPONSEREFNOCKYC2)); } }
        private string _CCKYCRESPONSEREFNOCKYC3; public string CCKYCRESPONSEREFNOCKYC3 { get { return _CCKYCRESPONSEREFNOCKYC3; } set { SetValue(ref _CCKYCRESPONSEREFNOCKYC3, value, nameof(CCKYCRESPONSEREFNOCKYC3)); } }
        /// <summary>
        /// CCORRADDTYPECODECKYC and CPERADDTYPECODECKYC further down are distinct groups; setting a
        /// slot in one leaves the same slot of the other as it was.
        /// </summary>
        private string _CCORRADDTYPECODECKYC1; public string CCORRADDTYPECODECKYC1 { get { return _CCORRADDTYPECODECKYC1; } set { SetValue(ref _CCORRADDTYPECODECKYC1, value, nameof(CCORRADDTYPECODECKYC1)); } }
        private string _CCORRADDTYPECODECKYC2; public string CCORRADDTYPECODECKYC2 { get { return _CCORRADDTYPECODECKYC2; } set { SetValue(ref _CCORRADDTYPECODECKYC2, value, nameof(CCORRADDTYPECODECKYC2)); } }
        private string _CCORRADDTYPECODECKYC3; public string CCORRADDTYPECODECKYC3 { get { return _CCORRADDTYPECODECKYC3; } set { SetValue(ref _CCORRADDTYPECODECKYC3, value, nameof(CCORRADDTYPECODECKYC3)); } }
        /// <summary>
        /// Three country-code groups follow: CCOUNTRYCODECKYC, CCOUNTRYCODERESDCKYC and
        /// CCOUNTRYCODETINCKYC. Each slot of each group holds its own string, so a value is never
        /// copied across groups, even when all three should match.
        /// </summary>
        private string _CCOUNTRYCODECKYC1; public string CCOUNTRYCODECKYC1 { get { return _CCOUNTRYCODECKYC1; } set { SetValue(ref _CCOUNTRYCODECKYC1, value, nameof(CCOUNTRYCODECKYC1)); } }
        private string _CCOUNTRYCODECKYC2; public string CCOUNTRYCODECKYC2 { get { return _CCOUNTRYCODECKYC2; } set { SetValue(ref _CCOUNTRYCODECKYC2, value, nameof(CCOUNTRYCODECKYC2)); } }
        private string _CCOUNTRYCODECKYC3; public string CCOUNTRYCODECKYC3 { get { return _CCOUNTRYCODECKYC3; } set { SetValue(ref _CCOUNTRYCODECKYC3, value, nameof(CCOUNTRYCODECKYC3)); } }
        /// <summary>
        /// This group is separate from CCOUNTRYCODECKYC of the same slot, so a caller that wants
        /// both equal must set both.
        /// </summary>
        private string _CCOUNTRYCODERESDCKYC1; public string CCOUNTRYCODERESDCKYC1 { get { return _CCOUNTRYCODERESDCKYC1; } set { SetValue(ref _CCOUNTRYCODERESDCKYC1, value, nameof(CCOUNTRYCODERESDCKYC1)); } }
        private string _CCOUNTRYCODERESDCKYC2; public string CCOUNTRYCODERESDCKYC2 { get { return _CCOUNTRYCODERESDCKYC2; } set { SetValue(ref _CCOUNTRYCODERESDCKYC2, value, nameof(CCOUNTRYCODERESDCKYC2)); } }
        private string _CCOUNTRYCODERESDCKYC3; public string CCOUNTRYCODERESDCKYC3 { get { return _CCOUNTRYCODERESDCKYC3; } set { SetValue(ref _CCOUNTRYCODERESDCKYC3, value, nameof(CCOUNTRYCODERESDCKYC3)); } }
        /// <summary>
        /// The setter checks neither length nor case, so "in" and "IN" reach SetValue as different
        /// strings.
        /// </summary>
        private string _CCOUNTRYCODETINCKYC1; public string CCOUNTRYCODETINCKYC1 { get { return _CCOUNTRYCODETINCKYC1; } set { SetValue(ref _CCOUNTRYCODETINCKYC1, value, nameof(CCOUNTRYCODETINCKYC1)); } }
        private string _CCOUNTRYCODETINCKYC2; public string CCOUNTRYCODETINCKYC2 { get { return _CCOUNTRYCODETINCKYC2; } set { SetValue(ref _CCOUNTRYCODETINCKYC2, value, nameof(CCOUNTRYCODETINCKYC2)); } }
        private string _CCOUNTRYCODETINCKYC3; public string CCOUNTRYCODETINCKYC3 { get { return _CCOUNTRYCODETINCKYC3; } set { SetValue(ref _CCOUNTRYCODETINCKYC3, value, nameof(CCOUNTRYCODETINCKYC3)); } }
        /// <summary>
        /// CDECLARATIONPLACECKYC is text while DDECLARATIONDATECKYC is a DateTime; the two groups
        /// share only the slot digit, and the place can be set without the date.
        /// </summary>
        private string _CDECLARATIONPLACECKYC1; public string CDECLARATIONPLACECKYC1 { get { return _CDECLARATIONPLACECKYC1; } set { SetValue(ref _CDECLARATIONPLACECKYC1, value, nameof(CDECLARATIONPLACECKYC1)); } }
        private string _CDECLARATIONPLACECKYC2; public string CDECLARATIONPLACECKYC2 { get { return _CDECLARATIONPLACECKYC2; } set { SetValue(ref _CDECLARATIONPLACECKYC2, value, nameof(CDECLARATIONPLACECKYC2)); } }
        private string _CDECLARATIONPLACECKYC3; public string CDECLARATIONPLACECKYC3 { get { return _CDECLARATIONPLACECKYC3; } set { SetValue(ref _CDECLARATIONPLACECKYC3, value, nameof(CDECLARATIONPLACECKYC3)); } }
        /// <summary>
        /// These are string slots, so an identifier with letters, spaces or leading zeros keeps its
        /// form, which an int slot could not.
        /// </summary>
        private string _CEIDNUMBERCKYC1; public string CEIDNUMBERCKYC1 { get { return _CEIDNUMBERCKYC1; } set { SetValue(ref _CEIDNUMBERCKYC1, value, nameof(CEIDNUMBERCKYC1)); } }
        private string _CEIDNUMBERCKYC2; public string CEIDNUMBERCKYC2 { get { return _CEIDNUMBERCKYC2; } set { SetValue(ref _CEIDNUMBERCKYC2, value, nameof(CEIDNUMBERCKYC2)); } }
        private string _CEIDNUMBERCKYC3; public string CEIDNUMBERCKYC3 { get { return _CEIDNUMBERCKYC3; } set { SetValue(ref _CEIDNUMBERCKYC3, value, nameof(CEIDNUMBERCKYC3)); } }
        /// <summary>
        /// This flag is held as a string, not a bool, so it can take more than two values and reads
        /// null until set rather than false.
        /// </summary>
        private string _CFATHERSPOUSEFLAGCKYC1; public string CFATHERSPOUSEFLAGCKYC1 { get { return _CFATHERSPOUSEFLAGCKYC1; } set { SetValue(ref _CFATHERSPOUSEFLAGCKYC1, value, nameof(CFATHERSPOUSEFLAGCKYC1)); } }
        private string _CFATHERSPOUSEFLAGCKYC2; public string CFATHERSPOUSEFLAGCKYC2 { get { return _CFATHERSPOUSEFLAGCKYC2; } set { SetValue(ref _CFATHERSPOUSEFLAGCKYC2, value, nameof(CFATHERSPOUSEFLAGCKYC2)); } }
        private string _CFATHERSPOUSEFLAGCKYC3; public string CFATHERSPOUSEFLAGCKYC3 { get { return _CFATHERSPOUSEFLAGCKYC3; } set { SetValue(ref _CFATHERSPOUSEFLAGCKYC3, value, nameof(CFATHERSPOUSEFLAGCKYC3)); } }
        /// <summary>
        /// Like the maiden prefix group, each prefix is tied to its slot only by the digit; nothing
        /// here requires CFATHERSPOUSEFLAGCKYC to be set before the prefix.
        /// </summary>
        private string _CFATHERSPOUSEPREFIXCKYC1; public string CFATHERSPOUSEPREFIXCKYC1 { get { return _CFATHERSPOUSEPREFIXCKYC1; } set { SetValue(ref _CFATHERSPOUSEPREFIXCKYC1, value, nameof(CFATHERSPOUSEPREFIXCKYC1)); } }
        private string _CFATHERSPOUSEPREFIXCKYC2; public string CFATHERSPOUSEPREFIXCKYC2 { get { return _CFATHERSPOUSEPREFIXCKYC2; } set { SetValue(ref _CFATHERSPOUSEPREFIXCKYC2, value, nameof(CFATHERSPOUSEPREFIXCKYC2)); } }
        private string _CFATHERSPOUSEPREFIXCKYC3; public string CFATHERSPOUSEPREFIXCKYC3 { get { return _CFATHERSPOUSEPREFIXCKYC3; } set { SetValue(ref _CFATHERSPOUSEPREFIXCKYC3, value, nameof(CFATHERSPOUSEPREFIXCKYC3)); } }
        /// <summary>
        /// CFNAMEASPERPANCKYC, CMNAMEASPERPANCKYC, CLNAMEASPERPANCKYC and CNAMEASPERPANCKYC are
        /// four separate groups. CNAMEASPERPANCKYC has its own field and is not computed from the
        /// other three, so changing one leaves the rest as they were.
        /// </summary>
        private string _CFNAMEASPERPANCKYC1; public string CFNAMEASPERPANCKYC1 { get { return _CFNAMEASPERPANCKYC1; } set { SetValue(ref _CFNAMEASPERPANCKYC1, value, nameof(CFNAMEASPERPANCKYC1)); } }
        private string _CFNAMEASPERPANCKYC2; public string CFNAMEASPERPANCKYC2 { get { return _CFNAMEASPERPANCKYC2; } set { SetValue(ref _CFNAMEASPERPANCKYC2, value, nameof(CFNAMEASPERPANCKYC2)); } }
        private string _CFNAMEASPERPANCKYC3; public string CFNAMEASPERPANCKYC3 { get { return _CFNAMEASPERPANCKYC3; } set { SetValue(ref _CFNAMEASPERPANCKYC3, value, nameof(CFNAMEASPERPANCKYC3)); } }
        /// <summary>
        /// CHOLDERTYPECODECKYC and CHOLDERTYPEFLAGCODECKYC have similar names but are distinct
        /// groups, and each setter passes its own exact name to SetValue.
        /// </summary>
        private string _CHOLDERTYPECODECKYC1; public string CHOLDERTYPECODECKYC1 { get { return _CHOLDERTYPECODECKYC1; } set { SetValue(ref _CHOLDERTYPECODECKYC1, value, nameof(CHOLDERTYPECODECKYC1)); } }
        private string _CHOLDERTYPECODECKYC2; public string CHOLDERTYPECODECKYC2 { get { return _CHOLDERTYPECODECKYC2; } set { SetValue(ref _CHOLDERTYPECODECKYC2, value, nameof(CHOLDERTYPECODECKYC2)); } }
        private string _CHOLDERTYPECODECKYC3; public string CHOLDERTYPECODECKYC3 { get { return _CHOLDERTYPECODECKYC3; } set { SetValue(ref _CHOLDERTYPECODECKYC3, value, nameof(CHOLDERTYPECODECKYC3)); } }
        /// <summary>
        /// This group is set independently of CHOLDERTYPECODECKYC, so a slot can have one filled
        /// and the other still null.
        /// </summary>
        private string _CHOLDERTYPEFLAGCODECKYC1; public string CHOLDERTYPEFLAGCODECKYC1 { get { return _CHOLDERTYPEFLAGCODECKYC1; } set { SetValue(ref _CHOLDERTYPEFLAGCODECKYC1, value, nameof(CHOLDERTYPEFLAGCODECKYC1)); } }
        private string _CHOLDERTYPEFLAGCODECKYC2; public string CHOLDERTYPEFLAGCODECKYC2 { get { return _CHOLDERTYPEFLAGCODECKYC2; } set { SetValue(ref _CHOLDERTYPEFLAGCODECKYC2, value, nameof(CHOLDERTYPEFLAGCODECKYC2)); } }
        private string _CHOLDERTYPEFLAGCODECKYC3; public string CHOLDERTYPEFLAGCODECKYC3 { get { return _CHOLDERTYPEFLAGCODECKYC3; } set { SetValue(ref _CHOLDERTYPEFLAGCODECKYC3, value, nameof(CHOLDERTYPEFLAGCODECKYC3)); } }
        /// <summary>
        /// CIDPROOFCODECKYC and CKYCCIDPROOFCODECKYC further down are separate fields; neither is a
        /// copy of the other.
        /// </summary>
        private string _CIDPROOFCODECKYC1; public string CIDPROOFCODECKYC1 { get { return _CIDPROOFCODECKYC1; } set { SetValue(ref _CIDPROOFCODECKYC1, value, nameof(CIDPROOFCODECKYC1)); } }
        private string _CIDPROOFCODECKYC2; public string CIDPROOFCODECKYC2 { get { return _CIDPROOFCODECKYC2; } set { SetValue(ref _CIDPROOFCODECKYC2, value, nameof(CIDPROOFCODECKYC2)); } }
        private string _CIDPROOFCODECKYC3; public string CIDPROOFCODECKYC3 { get { return _CIDPROOFCODECKYC3; } set { SetValue(ref _CIDPROOFCODECKYC3, value, nameof(CIDPROOFCODECKYC3)); } }
        /// <summary>
        /// These codes are strings and the setter does no trimming, so "1" and " 1" are different
        /// values.
        /// </summary>
        private string _CIDTYPECODECKYC1; public string CIDTYPECODECKYC1 { get { return _CIDTYPECODECKYC1; } set { SetValue(ref _CIDTYPECODECKYC1, value, nameof(CIDTYPECODECKYC1)); } }
        private string _CIDTYPECODECKYC2; public string CIDTYPECODECKYC2 { get { return _CIDTYPECODECKYC2; } set { SetValue(ref _CIDTYPECODECKYC2, value, nameof(CIDTYPECODECKYC2)); } }
        private string _CIDTYPECODECKYC3; public string CIDTYPECODECKYC3 { get { return _CIDTYPECODECKYC3; } set { SetValue(ref _CIDTYPECODECKYC3, value, nameof(CIDTYPECODECKYC3)); } }
        /// <summary>
        /// CIPVBRANCHCKYC and CIPVEMPCODECKYC are separate per-slot strings, so either can be set
        /// without the other.
        /// </summary>
        private string _CIPVBRANCHCKYC1; public string CIPVBRANCHCKYC1 { get { return _CIPVBRANCHCKYC1; } set { SetValue(ref _CIPVBRANCHCKYC1, value, nameof(CIPVBRANCHCKYC1)); } }
        private string _CIPVBRANCHCKYC2; public string CIPVBRANCHCKYC2 { get { return _CIPVBRANCHCKYC2; } set { SetValue(ref _CIPVBRANCHCKYC2, value, nameof(CIPVBRANCHCKYC2)); } }
        private string _CIPVBRANCHCKYC3; public string CIPVBRANCHCKYC3 { get { return _CIPVBRANCHCKYC3; } set { SetValue(ref _CIPVBRANCHCKYC3, value, nameof(CIPVBRANCHCKYC3)); } }
        /// <summary>
        /// Each slot holds its code as text; no code here checks it against CIPVBRANCHCKYC of the
        /// same slot.
        /// </summary>
        private string _CIPVEMPCODECKYC1; public string CIPVEMPCODECKYC1 { get { return _CIPVEMPCODECKYC1; } set { SetValue(ref _CIPVEMPCODECKYC1, value, nameof(CIPVEMPCODECKYC1)); } }
        private string _CIPVEMPCODECKYC2; public string CIPVEMPCODECKYC2 { get { return _CIPVEMPCODECKYC2; } set { SetValue(ref _CIPVEMPCODECKYC2, value, nameof(CIPVEMPCODECKYC2)); } }
        private string _CIPVEMPCODECKYC3; public string CIPVEMPCODECKYC3 { get { return _CIPVEMPCODECKYC3; } set { SetValue(ref _CIPVEMPCODECKYC3, value, nameof(CIPVEMPCODECKYC3)); } }
        /// <summary>
        /// This group is separate from CIDPROOFCODECKYC of the same slot; setting a slot here
        /// leaves that group untouched.
        /// </summary>
        private string _CKYCCIDPROOFCODECKYC1; public string CKYCCIDPROOFCODECKYC1 { get { return _CKYCCIDPROOFCODECKYC1; } set { SetValue(ref _CKYCCIDPROOFCODECKYC1, value, nameof(CKYCCIDPROOFCODECKYC1)); } }
        private string _CKYCCIDPROOFCODECKYC2; public string CKYCCIDPROOFCODECKYC2 { get { return _CKYCCIDPROOFCODECKYC2; } set { SetValue(ref _CKYCCIDPROOFCODECKYC2, value, nameof(CKYCCIDPROOFCODECKYC2)); } }
        private string _CKYCCIDPROOFCODECKYC3; public string CKYCCIDPROOFCODECKYC3 { get { return _CKYCCIDPROOFCODECKYC3; } set { SetValue(ref _CKYCCIDPROOFCODECKYC3, value, nameof(CKYCCIDPROOFCODECKYC3)); } }
        /// <summary>
        /// These are strings with no length limit in the setter; a slot left null and a slot set to
        /// "" are different states for callers.
        /// </summary>
        private string _CLNAMEASPERPANCKYC1; public string CLNAMEASPERPANCKYC1 { get { return _CLNAMEASPERPANCKYC1; } set { SetValue(ref _CLNAMEASPERPANCKYC1, value, nameof(CLNAMEASPERPANCKYC1)); } }
        private string _CLNAMEASPERPANCKYC2; public string CLNAMEASPERPANCKYC2 { get { return _CLNAMEASPERPANCKYC2; } set { SetValue(ref _CLNAMEASPERPANCKYC2, value, nameof(CLNAMEASPERPANCKYC2)); } }
        private string _CLNAMEASPERPANCKYC3; public string CLNAMEASPERPANCKYC3 { get { return _CLNAMEASPERPANCKYC3; } set { SetValue(ref _CLNAMEASPERPANCKYC3, value, nameof(CLNAMEASPERPANCKYC3)); } }
        /// <summary>
        /// The setters impose no order among the name groups, so this group can be filled before or
        /// after CNAMEASPERPANCKYC of the same slot.
        /// </summary>
        private string _CMNAMEASPERPANCKYC1; public string CMNAMEASPERPANCKYC1 { get { return _CMNAMEASPERPANCKYC1; } set { SetValue(ref _CMNAMEASPERPANCKYC1, value, nameof(CMNAMEASPERPANCKYC1)); } }
        private string _CMNAMEASPERPANCKYC2; public string CMNAMEASPERPANCKYC2 { get { return _CMNAMEASPERPANCKYC2; } set { SetValue(ref _CMNAMEASPERPANCKYC2, value, nameof(CMNAMEASPERPANCKYC2)); } }
        private string _CMNAMEASPERPANCKYC3; public string CMNAMEASPERPANCKYC3 { get { return _CMNAMEASPERPANCKYC3; } set { SetValue(ref _CMNAMEASPERPANCKYC3, value, nameof(CMNAMEASPERPANCKYC3)); } }
        /// <summary>
        /// CMOTHERSMAIDENNAMECKYC is separate from CAPPMAIDENNAMECKYC near the top, even though
        /// both names contain MAIDENNAME; the two groups have distinct fields.
        /// </summary>
        private string _CMOTHERSMAIDENNAMECKYC1; public string CMOTHERSMAIDENNAMECKYC1 { get { return _CMOTHERSMAIDENNAMECKYC1; } set { SetValue(ref _CMOTHERSMAIDENNAMECKYC1, value, nameof(CMOTHERSMAIDENNAMECKYC1)); } }
        private string _CMOTHERSMAIDENNAMECKYC2; public string CMOTHERSMAIDENNAMECKYC2 { get { return _CMOTHERSMAIDENNAMECKYC2; } set { SetValue(ref _CMOTHERSMAIDENNAMECKYC2, value, nameof(CMOTHERSMAIDENNAMECKYC2)); } }
        private string _CMOTHERSMAIDENNAMECKYC3; public string CMOTHERSMAIDENNAMECKYC3 { get { return _CMOTHERSMAIDENNAMECKYC3; } set { SetValue(ref _CMOTHERSMAIDENNAMECKYC3, value, nameof(CMOTHERSMAIDENNAMECKYC3)); } }
        /// <summary>
        /// Nothing here compares slots, so the same name in slot 1 and slot 2 is accepted.
        /// </summary>
        private string _CNAMEASPERPANCKYC1; public string CNAMEASPERPANCKYC1 { get { return _CNAMEASPERPANCKYC1; } set { SetValue(ref _CNAMEASPERPANCKYC1, value, nameof(CNAMEASPERPANCKYC1)); } }
        private string _CNAMEASPERPANCKYC2; public string CNAMEASPERPANCKYC2 { get { return _CNAMEASPERPANCKYC2; } set { SetValue(ref _CNAMEASPERPANCKYC2, value, nameof(CNAMEASPERPANCKYC2)); } }
        private string _CNAMEASPERPANCKYC3; public string CNAMEASPERPANCKYC3 { get { return _CNAMEASPERPANCKYC3; } set { SetValue(ref _CNAMEASPERPANCKYC3, value, nameof(CNAMEASPERPANCKYC3)); } }
        /// <summary>
        /// This group pairs with CCORRADDTYPECODECKYC above by name only; each holds one string per
        /// slot, and neither defaults to the other.
        /// </summary>
        private string _CPERADDTYPECODECKYC1; public string CPERADDTYPECODECKYC1 { get { return _CPERADDTYPECODECKYC1; } set { SetValue(ref _CPERADDTYPECODECKYC1, value, nameof(CPERADDTYPECODECKYC1)); } }
        private string _CPERADDTYPECODECKYC2; public string CPERADDTYPECODECKYC2 { get { return _CPERADDTYPECODECKYC2; } set { SetValue(ref _CPERADDTYPECODECKYC2, value, nameof(CPERADDTYPECODECKYC2)); } }
        private string _CPERADDTYPECODECKYC3; public string CPERADDTYPECODECKYC3 { get { return _CPERADDTYPECODECKYC3; } set { SetValue(ref _CPERADDTYPECODECKYC3, value, nameof(CPERADDTYPECODECKYC3)); } }
        /// <summary>
        /// Each slot holds a category as a string, so sorting by it is by text; "10" sorts before
        /// "9".
        /// </summary>
        private string _CRISKCATEGORYCKYC1; public string CRISKCATEGORYCKYC1 { get { return _CRISKCATEGORYCKYC1; } set { SetValue(ref _CRISKCATEGORYCKYC1, value, nameof(CRISKCATEGORYCKYC1)); } }
        private string _CRISKCATEGORYCKYC2; public string CRISKCATEGORYCKYC2 { get { return _CRISKCATEGORYCKYC2; } set { SetValue(ref _CRISKCATEGORYCKYC2, value, nameof(CRISKCATEGORYCKYC2)); } }
        private string _CRISKCATEGORYCKYC3; public string CRISKCATEGORYCKYC3 { get { return _CRISKCATEGORYCKYC3; } set { SetValue(ref _CRISKCATEGORYCKYC3, value, nameof(CRISKCATEGORYCKYC3)); } }
        /// <summary>
        /// These are strings, so identifiers with letters, dashes or leading zeros keep their form,
        /// and there is no format check before SetValue.
        /// </summary>
        private string _CTAXIDENTIFICATIONNOCKYC1; public string CTAXIDENTIFICATIONNOCKYC1 { get { return _CTAXIDENTIFICATIONNOCKYC1; } set { SetValue(ref _CTAXIDENTIFICATIONNOCKYC1, value, nameof(CTAXIDENTIFICATIONNOCKYC1)); } }
        private string _CTAXIDENTIFICATIONNOCKYC2; public string CTAXIDENTIFICATIONNOCKYC2 { get { return _CTAXIDENTIFICATIONNOCKYC2; } set { SetValue(ref _CTAXIDENTIFICATIONNOCKYC2, value, nameof(CTAXIDENTIFICATIONNOCKYC2)); } }
        private string _CTAXIDENTIFICATIONNOCKYC3; public string CTAXIDENTIFICATIONNOCKYC3 { get { return _CTAXIDENTIFICATIONNOCKYC3; } set { SetValue(ref _CTAXIDENTIFICATIONNOCKYC3, value, nameof(CTAXIDENTIFICATIONNOCKYC3)); } }
        /// <summary>
        /// These dates are non-nullable DateTime, so a slot never set reads default(DateTime),
        /// which equals DateTime.MinValue, and cannot be told from a slot set to that value. This
        /// differs from the DateTime? dates on BackOfficeSecondSC.
        /// </summary>
        private DateTime _DDECLARATIONDATECKYC1; public DateTime DDECLARATIONDATECKYC1 { get { return _DDECLARATIONDATECKYC1; } set { SetValue(ref _DDECLARATIONDATECKYC1, value, nameof(DDECLARATIONDATECKYC1)); } }
        private DateTime _DDECLARATIONDATECKYC2; public DateTime DDECLARATIONDATECKYC2 { get { return _DDECLARATIONDATECKYC2; } set { SetValue(ref _DDECLARATIONDATECKYC2, value, nameof(DDECLARATIONDATECKYC2)); } }
        private DateTime _DDECLARATIONDATECKYC3; public DateTime DDECLARATIONDATECKYC3 { get { return _DDECLARATIONDATECKYC3; } set { SetValue(ref _DDECLARATIONDATECKYC3, value, nameof(DDECLARATIONDATECKYC3)); } }
        /// <summary>
        /// These are ints that read 0 until set, so 0 marks both an unset slot and a real 0. An int
        /// holds at most 2,147,483,647, so a twelve-digit reference cannot be stored here, unlike
        /// in the string groups above.
        /// </summary>
        private int _NCKYCREFERENCENOCKYC1; public int NCKYCREFERENCENOCKYC1 { get { return _NCKYCREFERENCENOCKYC1; } set { SetValue(ref _NCKYCREFERENCENOCKYC1, value, nameof(NCKYCREFERENCENOCKYC1)); } }
        private int _NCKYCREFERENCENOCKYC2; public int NCKYCREFERENCENOCKYC2 { get { return _NCKYCREFERENCENOCKYC2; } set { SetValue(ref _NCKYCREFERENCENOCKYC2, value, nameof(NCKYCREFERENCENOCKYC2)); } }
        private int _NCKYCREFERENCENOCKYC3; public int NCKYCREFERENCENOCKYC3 { get { return _NCKYCREFERENCENOCKYC3; } set { SetValue(ref _NCKYCREFERENCENOCKYC3, value, nameof(NCKYCREFERENCENOCKYC3)); } }
    }
}
