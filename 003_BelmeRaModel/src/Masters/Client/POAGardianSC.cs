/*
 * The KYC details of the POA holder and the guardian of an account.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Every attribute is held twice, once with a CGRD suffix and once with a CPOA suffix, making
    /// 22 pairs in all, and both members of each pair have the same type. Setting one member leaves
    /// the other untouched, so a caller filling both sides must set each one. As in the other
    /// models, getters read the private field and setters route through SetValue from
    /// ModelBase&lt;POAGardianSC&gt; with the property name from nameof.
    /// </summary>
    public class POAGardianSC : ModelBase<POAGardianSC>
    {
        /// <summary>
        /// These are the account type codes for the two sides. Like every string here, they start
        /// null and accept any text, with no lookup against a code list.
        /// </summary>
        private string _CACTYPECODECGRD; public string CACTYPECODECGRD { get { return _CACTYPECODECGRD; } set { SetValue(ref _CACTYPECODECGRD, value, nameof(CACTYPECODECGRD)); } }
        private string _CACTYPECODECPOA; public string CACTYPECODECPOA { get { return _CACTYPECODECPOA; } set { SetValue(ref _CACTYPECODECPOA, value, nameof(CACTYPECODECPOA)); } }
        /// <summary>
        /// This prefix is held apart from the mother's maiden name properties further down, and
        /// nothing joins the two into one string.
        /// </summary>
        private string _CAPPMAIDENPREFIXCGRD; public string CAPPMAIDENPREFIXCGRD { get { return _CAPPMAIDENPREFIXCGRD; } set { SetValue(ref _CAPPMAIDENPREFIXCGRD, value, nameof(CAPPMAIDENPREFIXCGRD)); } }
        private string _CAPPMAIDENPREFIXCPOA; public string CAPPMAIDENPREFIXCPOA { get { return _CAPPMAIDENPREFIXCPOA; } set { SetValue(ref _CAPPMAIDENPREFIXCPOA, value, nameof(CAPPMAIDENPREFIXCPOA)); } }
        /// <summary>
        /// The correspondence address type codes and the permanent address type codes further down
        /// are separate properties, so each side can carry two different address codes.
        /// </summary>
        private string _CCORRADDTYPECODECGRD; public string CCORRADDTYPECODECGRD { get { return _CCORRADDTYPECODECGRD; } set { SetValue(ref _CCORRADDTYPECODECGRD, value, nameof(CCORRADDTYPECODECGRD)); } }
        private string _CCORRADDTYPECODECPOA; public string CCORRADDTYPECODECPOA { get { return _CCORRADDTYPECODECPOA; } set { SetValue(ref _CCORRADDTYPECODECPOA, value, nameof(CCORRADDTYPECODECPOA)); } }
        /// <summary>
        /// Each side has three country codes: plain, RESD and TIN. Each is set on its own, so one
        /// side can hold a RESD country that differs from its TIN country.
        /// </summary>
        private string _CCOUNTRYCODECGRD; public string CCOUNTRYCODECGRD { get { return _CCOUNTRYCODECGRD; } set { SetValue(ref _CCOUNTRYCODECGRD, value, nameof(CCOUNTRYCODECGRD)); } }
        private string _CCOUNTRYCODECPOA; public string CCOUNTRYCODECPOA { get { return _CCOUNTRYCODECPOA; } set { SetValue(ref _CCOUNTRYCODECPOA, value, nameof(CCOUNTRYCODECPOA)); } }
        private string _CCOUNTRYCODERESDCGRD; public string CCOUNTRYCODERESDCGRD { get { return _CCOUNTRYCODERESDCGRD; } set { SetValue(ref _CCOUNTRYCODERESDCGRD, value, nameof(CCOUNTRYCODERESDCGRD)); } }
        private string _CCOUNTRYCODERESDCPOA; public string CCOUNTRYCODERESDCPOA { get { return _CCOUNTRYCODERESDCPOA; } set { SetValue(ref _CCOUNTRYCODERESDCPOA, value, nameof(CCOUNTRYCODERESDCPOA)); } }
        private string _CCOUNTRYCODETINCGRD; public string CCOUNTRYCODETINCGRD { get { return _CCOUNTRYCODETINCGRD; } set { SetValue(ref _CCOUNTRYCODETINCGRD, value, nameof(CCOUNTRYCODETINCGRD)); } }
        private string _CCOUNTRYCODETINCPOA; public string CCOUNTRYCODETINCPOA { get { return _CCOUNTRYCODETINCPOA; } set { SetValue(ref _CCOUNTRYCODETINCPOA, value, nameof(CCOUNTRYCODETINCPOA)); } }
        /// <summary>
        /// The declaration place is a free string and pairs with the DateTime declaration dates at
        /// the end of the class.
        /// </summary>
        private string _CDECLARATIONPLACECGRD; public string CDECLARATIONPLACECGRD { get { return _CDECLARATIONPLACECGRD; } set { SetValue(ref _CDECLARATIONPLACECGRD, value, nameof(CDECLARATIONPLACECGRD)); } }
        private string _CDECLARATIONPLACECPOA; public string CDECLARATIONPLACECPOA { get { return _CDECLARATIONPLACECPOA; } set { SetValue(ref _CDECLARATIONPLACECPOA, value, nameof(CDECLARATIONPLACECPOA)); } }
        /// <summary>
        /// The father or husband name is followed by a flag and a prefix pair. The flag is a
        /// string, so its allowed values are not enforced by this type.
        /// </summary>
        private string _CFATHERHUSBANDNAMECGRD; public string CFATHERHUSBANDNAMECGRD { get { return _CFATHERHUSBANDNAMECGRD; } set { SetValue(ref _CFATHERHUSBANDNAMECGRD, value, nameof(CFATHERHUSBANDNAMECGRD)); } }
        private string _CFATHERHUSBANDNAMECPOA; public string CFATHERHUSBANDNAMECPOA { get { return _CFATHERHUSBANDNAMECPOA; } set { SetValue(ref _CFATHERHUSBANDNAMECPOA, value, nameof(CFATHERHUSBANDNAMECPOA)); } }
        private string _CFATHERSPOUSEFLAGCGRD; public string CFATHERSPOUSEFLAGCGRD { get { return _CFATHERSPOUSEFLAGCGRD; } set { SetValue(ref _CFATHERSPOUSEFLAGCGRD, value, nameof(CFATHERSPOUSEFLAGCGRD)); } }
        private string _CFATHERSPOUSEFLAGCPOA; public string CFATHERSPOUSEFLAGCPOA { get { return _CFATHERSPOUSEFLAGCPOA; } set { SetValue(ref _CFATHERSPOUSEFLAGCPOA, value, nameof(CFATHERSPOUSEFLAGCPOA)); } }
        private string _CFATHERSPOUSEPREFIXCGRD; public string CFATHERSPOUSEPREFIXCGRD { get { return _CFATHERSPOUSEPREFIXCGRD; } set { SetValue(ref _CFATHERSPOUSEPREFIXCGRD, value, nameof(CFATHERSPOUSEPREFIXCGRD)); } }
        private string _CFATHERSPOUSEPREFIXCPOA; public string CFATHERSPOUSEPREFIXCPOA { get { return _CFATHERSPOUSEPREFIXCPOA; } set { SetValue(ref _CFATHERSPOUSEPREFIXCPOA, value, nameof(CFATHERSPOUSEPREFIXCPOA)); } }
        /// <summary>
        /// The holder type code and the holder type flag code are distinct properties on each side,
        /// and neither is derived from the other.
        /// </summary>
        private string _CHOLDERTYPECODECGRD; public string CHOLDERTYPECODECGRD { get { return _CHOLDERTYPECODECGRD; } set { SetValue(ref _CHOLDERTYPECODECGRD, value, nameof(CHOLDERTYPECODECGRD)); } }
        private string _CHOLDERTYPECODECPOA; public string CHOLDERTYPECODECPOA { get { return _CHOLDERTYPECODECPOA; } set { SetValue(ref _CHOLDERTYPECODECPOA, value, nameof(CHOLDERTYPECODECPOA)); } }
        private string _CHOLDERTYPEFLAGCODECGRD; public string CHOLDERTYPEFLAGCODECGRD { get { return _CHOLDERTYPEFLAGCODECGRD; } set { SetValue(ref _CHOLDERTYPEFLAGCODECGRD, value, nameof(CHOLDERTYPEFLAGCODECGRD)); } }
        private string _CHOLDERTYPEFLAGCODECPOA; public string CHOLDERTYPEFLAGCODECPOA { get { return _CHOLDERTYPEFLAGCODECPOA; } set { SetValue(ref _CHOLDERTYPEFLAGCODECPOA, value, nameof(CHOLDERTYPEFLAGCODECPOA)); } }
        /// <summary>
        /// The ID proof code and the ID type code are separate unchecked strings, so a caller can
        /// set one without the other.
        /// </summary>
        private string _CIDPROOFCODECGRD; public string CIDPROOFCODECGRD { get { return _CIDPROOFCODECGRD; } set { SetValue(ref _CIDPROOFCODECGRD, value, nameof(CIDPROOFCODECGRD)); } }
        private string _CIDPROOFCODECPOA; public string CIDPROOFCODECPOA { get { return _CIDPROOFCODECPOA; } set { SetValue(ref _CIDPROOFCODECPOA, value, nameof(CIDPROOFCODECPOA)); } }
        private string _CIDTYPECODECGRD; public string CIDTYPECODECGRD { get { return _CIDTYPECODECGRD; } set { SetValue(ref _CIDTYPECODECGRD, value, nameof(CIDTYPECODECGRD)); } }
        private string _CIDTYPECODECPOA; public string CIDTYPECODECPOA { get { return _CIDTYPECODECPOA; } set { SetValue(ref _CIDTYPECODECPOA, value, nameof(CIDTYPECODECPOA)); } }
        /// <summary>
        /// The IPV branch and IPV employee code are free strings on both sides, and nothing links
        /// the branch to the employee code.
        /// </summary>
        private string _CIPVBRANCHCGRD; public string CIPVBRANCHCGRD { get { return _CIPVBRANCHCGRD; } set { SetValue(ref _CIPVBRANCHCGRD, value, nameof(CIPVBRANCHCGRD)); } }
        private string _CIPVBRANCHCPOA; public string CIPVBRANCHCPOA { get { return _CIPVBRANCHCPOA; } set { SetValue(ref _CIPVBRANCHCPOA, value, nameof(CIPVBRANCHCPOA)); } }
        private string _CIPVEMPCODECGRD; public string CIPVEMPCODECGRD { get { return _CIPVEMPCODECGRD; } set { SetValue(ref _CIPVEMPCODECGRD, value, nameof(CIPVEMPCODECGRD)); } }
        private string _CIPVEMPCODECPOA; public string CIPVEMPCODECPOA { get { return _CIPVEMPCODECPOA; } set { SetValue(ref _CIPVEMPCODECPOA, value, nameof(CIPVEMPCODECPOA)); } }
        /// <summary>
        /// The mother's maiden name is kept per side, independent of the maiden prefix pair above.
        /// </summary>
        private string _CMOTHERSMAIDENNAMECGRD; public string CMOTHERSMAIDENNAMECGRD { get { return _CMOTHERSMAIDENNAMECGRD; } set { SetValue(ref _CMOTHERSMAIDENNAMECGRD, value, nameof(CMOTHERSMAIDENNAMECGRD)); } }
        private string _CMOTHERSMAIDENNAMECPOA; public string CMOTHERSMAIDENNAMECPOA { get { return _CMOTHERSMAIDENNAMECPOA; } set { SetValue(ref _CMOTHERSMAIDENNAMECPOA, value, nameof(CMOTHERSMAIDENNAMECPOA)); } }
        /// <summary>
        /// The permanent address type codes sit alongside the correspondence codes above, and
        /// nothing requires the two to differ or to match.
        /// </summary>
        private string _CPERADDTYPECODECGRD; public string CPERADDTYPECODECGRD { get { return _CPERADDTYPECODECGRD; } set { SetValue(ref _CPERADDTYPECODECGRD, value, nameof(CPERADDTYPECODECGRD)); } }
        private string _CPERADDTYPECODECPOA; public string CPERADDTYPECODECPOA { get { return _CPERADDTYPECODECPOA; } set { SetValue(ref _CPERADDTYPECODECPOA, value, nameof(CPERADDTYPECODECPOA)); } }
        /// <summary>
        /// The risk category is a string, so any ordering or comparison of categories is textual
        /// rather than numeric.
        /// </summary>
        private string _CRISKCATEGORYCGRD; public string CRISKCATEGORYCGRD { get { return _CRISKCATEGORYCGRD; } set { SetValue(ref _CRISKCATEGORYCGRD, value, nameof(CRISKCATEGORYCGRD)); } }
        private string _CRISKCATEGORYCPOA; public string CRISKCATEGORYCPOA { get { return _CRISKCATEGORYCPOA; } set { SetValue(ref _CRISKCATEGORYCPOA, value, nameof(CRISKCATEGORYCPOA)); } }
        /// <summary>
        /// The tax identification number is a string, so leading zeros and letters are kept as
        /// given.
        /// </summary>
        private string _CTAXIDENTIFICATIONNOCGRD; public string CTAXIDENTIFICATIONNOCGRD { get { return _CTAXIDENTIFICATIONNOCGRD; } set { SetValue(ref _CTAXIDENTIFICATIONNOCGRD, value, nameof(CTAXIDENTIFICATIONNOCGRD)); } }
        private string _CTAXIDENTIFICATIONNOCPOA; public string CTAXIDENTIFICATIONNOCPOA { get { return _CTAXIDENTIFICATIONNOCPOA; } set { SetValue(ref _CTAXIDENTIFICATIONNOCPOA, value, nameof(CTAXIDENTIFICATIONNOCPOA)); } }
        /// <summary>
        /// The type is a string on each side, and this class defines no fixed set of values for it.
        /// </summary>
        private string _CTYPECGRD; public string CTYPECGRD { get { return _CTYPECGRD; } set { SetValue(ref _CTYPECGRD, value, nameof(CTYPECGRD)); } }
        private string _CTYPECPOA; public string CTYPECPOA { get { return _CTYPECPOA; } set { SetValue(ref _CTYPECPOA, value, nameof(CTYPECPOA)); } }
        /// <summary>
        /// This date is non-nullable, so an unset declaration date reads as DateTime.MinValue
        /// rather than null. A caller that needs to detect a missing date has to test for that
        /// value.
        /// </summary>
        private DateTime _DDECLARATIONDATECGRD; public DateTime DDECLARATIONDATECGRD { get { return _DDECLARATIONDATECGRD; } set { SetValue(ref _DDECLARATIONDATECGRD, value, nameof(DDECLARATIONDATECGRD)); } }
        /// <summary>
        /// The same rule holds for the second side. The two declaration dates are independent, and
        /// nothing requires them to match or be in order.
        /// </summary>
        private DateTime _DDECLARATIONDATECPOA; public DateTime DDECLARATIONDATECPOA { get { return _DDECLARATIONDATECPOA; } set { SetValue(ref _DDECLARATIONDATECPOA, value, nameof(DDECLARATIONDATECPOA)); } }
    }
}
