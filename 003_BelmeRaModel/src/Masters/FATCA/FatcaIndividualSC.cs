/*
 * FATCA declaration of an individual account: the same fields for the first, second and
 * third holder side by side (suffixes 1, 2, 3).
 */
using System;

namespace BelmeRa.Model.Masters.FATCA
{
    /// <summary>
    /// Up to three holders are held in one flat object rather than a list. Each holder has a block
    /// of 22 properties in the same order, with suffix 1, 2 or 3, so adding a field means adding it
    /// three times with the matching suffix. No property refers to another, and nothing marks which
    /// holder blocks are in use. An unused block simply keeps its defaults: null strings, 0 for the
    /// occupation code and DateTime.MinValue for the dates.
    /// </summary>
    public class FatcaIndividualSC : ModelBase<FatcaIndividualSC>
    {
        /// <summary>
        /// Holder 1's block starts here and runs through INDCKYCVERIFICATIONDATE1. The client type
        /// is a free string per holder, so the three holders may carry different types.
        /// </summary>
        private string _INDCCLIENTTYPE1; public string INDCCLIENTTYPE1 { get { return _INDCCLIENTTYPE1; } set { SetValue(ref _INDCCLIENTTYPE1, value, nameof(INDCCLIENTTYPE1)); } }
        /// <summary>
        /// The father's and spouse's names are independent strings. Neither is required or cleared
        /// by the other, nor by the marital status further down.
        /// </summary>
        private string _INDCFATHERNAME1; public string INDCFATHERNAME1 { get { return _INDCFATHERNAME1; } set { SetValue(ref _INDCFATHERNAME1, value, nameof(INDCFATHERNAME1)); } }
        private string _INDCSPOUSENAME1; public string INDCSPOUSENAME1 { get { return _INDCSPOUSENAME1; } set { SetValue(ref _INDCSPOUSENAME1, value, nameof(INDCSPOUSENAME1)); } }
        private string _INDCGENDER1; public string INDCGENDER1 { get { return _INDCGENDER1; } set { SetValue(ref _INDCGENDER1, value, nameof(INDCGENDER1)); } }
        /// <summary>
        /// The occupation code is the only int in each holder block. It reads 0 when unset, and
        /// here that cannot be told apart from a real code 0.
        /// </summary>
        private int _INDNOCCUPATIONCODE1; public int INDNOCCUPATIONCODE1 { get { return _INDNOCCUPATIONCODE1; } set { SetValue(ref _INDNOCCUPATIONCODE1, value, nameof(INDNOCCUPATIONCODE1)); } }
        private string _INDCNATIONALITY1; public string INDCNATIONALITY1 { get { return _INDCNATIONALITY1; } set { SetValue(ref _INDCNATIONALITY1, value, nameof(INDCNATIONALITY1)); } }
        /// <summary>
        /// Date of birth and date of incorporation are both non-nullable. When only one of them is
        /// set for a holder, the other reads DateTime.MinValue.
        /// </summary>
        private DateTime _INDDDATEOFBIRTH1; public DateTime INDDDATEOFBIRTH1 { get { return _INDDDATEOFBIRTH1; } set { SetValue(ref _INDDDATEOFBIRTH1, value, nameof(INDDDATEOFBIRTH1)); } }
        private DateTime _INDDDATEOFINCORPORATION1; public DateTime INDDDATEOFINCORPORATION1 { get { return _INDDDATEOFINCORPORATION1; } set { SetValue(ref _INDDDATEOFINCORPORATION1, value, nameof(INDDDATEOFINCORPORATION1)); } }
        /// <summary>
        /// Birth city, place of birth and birth country are three separate strings. None is derived
        /// from another, so a caller may set any subset of them.
        /// </summary>
        private string _INDCBIRTHCITY1; public string INDCBIRTHCITY1 { get { return _INDCBIRTHCITY1; } set { SetValue(ref _INDCBIRTHCITY1, value, nameof(INDCBIRTHCITY1)); } }
        private string _INDCPLACEOFBIRTH1; public string INDCPLACEOFBIRTH1 { get { return _INDCPLACEOFBIRTH1; } set { SetValue(ref _INDCPLACEOFBIRTH1, value, nameof(INDCPLACEOFBIRTH1)); } }
        private string _INDCBIRTHCOUNTRY1; public string INDCBIRTHCOUNTRY1 { get { return _INDCBIRTHCOUNTRY1; } set { SetValue(ref _INDCBIRTHCOUNTRY1, value, nameof(INDCBIRTHCOUNTRY1)); } }
        /// <summary>
        /// The other-tax-residence value is a plain string. The address, country, tax id and TIN
        /// type that follow are neither required nor cleared by it and are stored whatever it
        /// holds.
        /// </summary>
        private string _INDCOTHERTAXRESD1; public string INDCOTHERTAXRESD1 { get { return _INDCOTHERTAXRESD1; } set { SetValue(ref _INDCOTHERTAXRESD1, value, nameof(INDCOTHERTAXRESD1)); } }
        private string _INDCTAXRESDADDRESS1; public string INDCTAXRESDADDRESS1 { get { return _INDCTAXRESDADDRESS1; } set { SetValue(ref _INDCTAXRESDADDRESS1, value, nameof(INDCTAXRESDADDRESS1)); } }
        private string _INDCTAXRESDCOUNTRY1; public string INDCTAXRESDCOUNTRY1 { get { return _INDCTAXRESDCOUNTRY1; } set { SetValue(ref _INDCTAXRESDCOUNTRY1, value, nameof(INDCTAXRESDCOUNTRY1)); } }
        /// <summary>
        /// The tax id is a string, so letters and leading zeros are kept as entered. Its TIN type
        /// beside it is likewise unchecked text.
        /// </summary>
        private string _INDCTAXIDNUMBER1; public string INDCTAXIDNUMBER1 { get { return _INDCTAXIDNUMBER1; } set { SetValue(ref _INDCTAXIDNUMBER1, value, nameof(INDCTAXIDNUMBER1)); } }
        private string _INDCTINTYPE1; public string INDCTINTYPE1 { get { return _INDCTINTYPE1; } set { SetValue(ref _INDCTINTYPE1, value, nameof(INDCTINTYPE1)); } }
        /// <summary>
        /// INDCMARITALSTATUS1, INDCMAIDENNAME1 and INDCMOTHERNAME1 are independent of one another.
        /// Nothing here ties the maiden name to the marital status.
        /// </summary>
        private string _INDCMARITALSTATUS1; public string INDCMARITALSTATUS1 { get { return _INDCMARITALSTATUS1; } set { SetValue(ref _INDCMARITALSTATUS1, value, nameof(INDCMARITALSTATUS1)); } }
        private string _INDCMAIDENNAME1; public string INDCMAIDENNAME1 { get { return _INDCMAIDENNAME1; } set { SetValue(ref _INDCMAIDENNAME1, value, nameof(INDCMAIDENNAME1)); } }
        private string _INDCMOTHERNAME1; public string INDCMOTHERNAME1 { get { return _INDCMOTHERNAME1; } set { SetValue(ref _INDCMOTHERNAME1, value, nameof(INDCMOTHERNAME1)); } }
        /// <summary>
        /// The KYC person name, designation and verification date close holder 1's block. The date
        /// is non-nullable and reads DateTime.MinValue until set.
        /// </summary>
        private string _INDCKYCPERSONNAME1; public string INDCKYCPERSONNAME1 { get { return _INDCKYCPERSONNAME1; } set { SetValue(ref _INDCKYCPERSONNAME1, value, nameof(INDCKYCPERSONNAME1)); } }
        private string _INDCKYCDESIGNATION1; public string INDCKYCDESIGNATION1 { get { return _INDCKYCDESIGNATION1; } set { SetValue(ref _INDCKYCDESIGNATION1, value, nameof(INDCKYCDESIGNATION1)); } }
        private DateTime _INDCKYCVERIFICATIONDATE1; public DateTime INDCKYCVERIFICATIONDATE1 { get { return _INDCKYCVERIFICATIONDATE1; } set { SetValue(ref _INDCKYCVERIFICATIONDATE1, value, nameof(INDCKYCVERIFICATIONDATE1)); } }
        /// <summary>
        /// Holder 2's block starts here and repeats holder 1's 22 properties in the same order with
        /// suffix 2. A change to one block has to be mirrored here and in holder 3's block.
        /// </summary>
        private string _INDCCLIENTTYPE2; public string INDCCLIENTTYPE2 { get { return _INDCCLIENTTYPE2; } set { SetValue(ref _INDCCLIENTTYPE2, value, nameof(INDCCLIENTTYPE2)); } }
        private string _INDCFATHERNAME2; public string INDCFATHERNAME2 { get { return _INDCFATHERNAME2; } set { SetValue(ref _INDCFATHERNAME2, value, nameof(INDCFATHERNAME2)); } }
        private string _INDCSPOUSENAME2; public string INDCSPOUSENAME2 { get { return _INDCSPOUSENAME2; } set { SetValue(ref _INDCSPOUSENAME2, value, nameof(INDCSPOUSENAME2)); } }
        private string _INDCGENDER2; public string INDCGENDER2 { get { return _INDCGENDER2; } set { SetValue(ref _INDCGENDER2, value, nameof(INDCGENDER2)); } }
        /// <summary>
        /// As for holder 1, the occupation code is an int that defaults to 0.
        /// </summary>
        private int _INDNOCCUPATIONCODE2; public int INDNOCCUPATIONCODE2 { get { return _INDNOCCUPATIONCODE2; } set { SetValue(ref _INDNOCCUPATIONCODE2, value, nameof(INDNOCCUPATIONCODE2)); } }
        private string _INDCNATIONALITY2; public string INDCNATIONALITY2 { get { return _INDCNATIONALITY2; } set { SetValue(ref _INDCNATIONALITY2, value, nameof(INDCNATIONALITY2)); } }
        /// <summary>
        /// Holder 2's dates are non-nullable too, so they read DateTime.MinValue whenever this
        /// block is unused.
        /// </summary>
        private DateTime _INDDDATEOFBIRTH2; public DateTime INDDDATEOFBIRTH2 { get { return _INDDDATEOFBIRTH2; } set { SetValue(ref _INDDDATEOFBIRTH2, value, nameof(INDDDATEOFBIRTH2)); } }
        private DateTime _INDDDATEOFINCORPORATION2; public DateTime INDDDATEOFINCORPORATION2 { get { return _INDDDATEOFINCORPORATION2; } set { SetValue(ref _INDDDATEOFINCORPORATION2, value, nameof(INDDDATEOFINCORPORATION2)); } }
        private string _INDCBIRTHCITY2; public string INDCBIRTHCITY2 { get { return _INDCBIRTHCITY2; } set { SetValue(ref _INDCBIRTHCITY2, value, nameof(INDCBIRTHCITY2)); } }
        private string _INDCPLACEOFBIRTH2; public string INDCPLACEOFBIRTH2 { get { return _INDCPLACEOFBIRTH2; } set { SetValue(ref _INDCPLACEOFBIRTH2, value, nameof(INDCPLACEOFBIRTH2)); } }
        private string _INDCBIRTHCOUNTRY2; public string INDCBIRTHCOUNTRY2 { get { return _INDCBIRTHCOUNTRY2; } set { SetValue(ref _INDCBIRTHCOUNTRY2, value, nameof(INDCBIRTHCOUNTRY2)); } }
        /// <summary>
        /// The tax residence string and its address, country, id and TIN type are stored
        /// independently, exactly as for holder 1.
        /// </summary>
        private string _INDCOTHERTAXRESD2; public string INDCOTHERTAXRESD2 { get { return _INDCOTHERTAXRESD2; } set { SetValue(ref _INDCOTHERTAXRESD2, value, nameof(INDCOTHERTAXRESD2)); } }
        private string _INDCTAXRESDADDRESS2; public string INDCTAXRESDADDRESS2 { get { return _INDCTAXRESDADDRESS2; } set { SetValue(ref _INDCTAXRESDADDRESS2, value, nameof(INDCTAXRESDADDRESS2)); } }
        private string _INDCTAXRESDCOUNTRY2; public string INDCTAXRESDCOUNTRY2 { get { return _INDCTAXRESDCOUNTRY2; } set { SetValue(ref _INDCTAXRESDCOUNTRY2, value, nameof(INDCTAXRESDCOUNTRY2)); } }
        /// <summary>
        /// The tax id is kept as a string, so its exact text, including any leading zeros, is
        /// preserved.
        /// </summary>
        private string _INDCTAXIDNUMBER2; public string INDCTAXIDNUMBER2 { get { return _INDCTAXIDNUMBER2; } set { SetValue(ref _INDCTAXIDNUMBER2, value, nameof(INDCTAXIDNUMBER2)); } }
        private string _INDCTINTYPE2; public string INDCTINTYPE2 { get { return _INDCTINTYPE2; } set { SetValue(ref _INDCTINTYPE2, value, nameof(INDCTINTYPE2)); } }
        private string _INDCMARITALSTATUS2; public string INDCMARITALSTATUS2 { get { return _INDCMARITALSTATUS2; } set { SetValue(ref _INDCMARITALSTATUS2, value, nameof(INDCMARITALSTATUS2)); } }
        private string _INDCMAIDENNAME2; public string INDCMAIDENNAME2 { get { return _INDCMAIDENNAME2; } set { SetValue(ref _INDCMAIDENNAME2, value, nameof(INDCMAIDENNAME2)); } }
        private string _INDCMOTHERNAME2; public string INDCMOTHERNAME2 { get { return _INDCMOTHERNAME2; } set { SetValue(ref _INDCMOTHERNAME2, value, nameof(INDCMOTHERNAME2)); } }
        private string _INDCKYCPERSONNAME2; public string INDCKYCPERSONNAME2 { get { return _INDCKYCPERSONNAME2; } set { SetValue(ref _INDCKYCPERSONNAME2, value, nameof(INDCKYCPERSONNAME2)); } }
        private string _INDCKYCDESIGNATION2; public string INDCKYCDESIGNATION2 { get { return _INDCKYCDESIGNATION2; } set { SetValue(ref _INDCKYCDESIGNATION2, value, nameof(INDCKYCDESIGNATION2)); } }
        /// <summary>
        /// This is the last property of holder 2. Holder 3's block follows, starting at
        /// INDCCLIENTTYPE3.
        /// </summary>
        private DateTime _INDCKYCVERIFICATIONDATE2; public DateTime INDCKYCVERIFICATIONDATE2 { get { return _INDCKYCVERIFICATIONDATE2; } set { SetValue(ref _INDCKYCVERIFICATIONDATE2, value, nameof(INDCKYCVERIFICATIONDATE2)); } }
        /// <summary>
        /// Holder 3's block holds the same 22 properties with suffix 3. For an account with one or
        /// two holders, every property here keeps its default.
        /// </summary>
        private string _INDCCLIENTTYPE3; public string INDCCLIENTTYPE3 { get { return _INDCCLIENTTYPE3; } set { SetValue(ref _INDCCLIENTTYPE3, value, nameof(INDCCLIENTTYPE3)); } }
        private string _INDCFATHERNAME3; public string INDCFATHERNAME3 { get { return _INDCFATHERNAME3; } set { SetValue(ref _INDCFATHERNAME3, value, nameof(INDCFATHERNAME3)); } }
        private string _INDCSPOUSENAME3; public string INDCSPOUSENAME3 { get { return _INDCSPOUSENAME3; } set { SetValue(ref _INDCSPOUSENAME3, value, nameof(INDCSPOUSENAME3)); } }
        private string _INDCGENDER3; public string INDCGENDER3 { get { return _INDCGENDER3; } set { SetValue(ref _INDCGENDER3, value, nameof(INDCGENDER3)); } }
        /// <summary>
        /// Holder 3's occupation code is also an int that defaults to 0.
        /// </summary>
        private int _INDNOCCUPATIONCODE3; public int INDNOCCUPATIONCODE3 { get { return _INDNOCCUPATIONCODE3; } set { SetValue(ref _INDNOCCUPATIONCODE3, value, nameof(INDNOCCUPATIONCODE3)); } }
        private string _INDCNATIONALITY3; public string INDCNATIONALITY3 { get { return _INDCNATIONALITY3; } set { SetValue(ref _INDCNATIONALITY3, value, nameof(INDCNATIONALITY3)); } }
        /// <summary>
        /// Holder 3's birth and incorporation dates read DateTime.MinValue until set, and nothing
        /// here distinguishes that from a real value.
        /// </summary>
        private DateTime _INDDDATEOFBIRTH3; public DateTime INDDDATEOFBIRTH3 { get { return _INDDDATEOFBIRTH3; } set { SetValue(ref _INDDDATEOFBIRTH3, value, nameof(INDDDATEOFBIRTH3)); } }
        private DateTime _INDDDATEOFINCORPORATION3; public DateTime INDDDATEOFINCORPORATION3 { get { return _INDDDATEOFINCORPORATION3; } set { SetValue(ref _INDDDATEOFINCORPORATION3, value, nameof(INDDDATEOFINCORPORATION3)); } }
        private string _INDCBIRTHCITY3; public string INDCBIRTHCITY3 { get { return _INDCBIRTHCITY3; } set { SetValue(ref _INDCBIRTHCITY3, value, nameof(INDCBIRTHCITY3)); } }
        private string _INDCPLACEOFBIRTH3; public string INDCPLACEOFBIRTH3 { get { return _INDCPLACEOFBIRTH3; } set { SetValue(ref _INDCPLACEOFBIRTH3, value, nameof(INDCPLACEOFBIRTH3)); } }
        private string _INDCBIRTHCOUNTRY3; public string INDCBIRTHCOUNTRY3 { get { return _INDCBIRTHCOUNTRY3; } set { SetValue(ref _INDCBIRTHCOUNTRY3, value, nameof(INDCBIRTHCOUNTRY3)); } }
        private string _INDCOTHERTAXRESD3; public string INDCOTHERTAXRESD3 { get { return _INDCOTHERTAXRESD3; } set { SetValue(ref _INDCOTHERTAXRESD3, value, nameof(INDCOTHERTAXRESD3)); } }
        private string _INDCTAXRESDADDRESS3; public string INDCTAXRESDADDRESS3 { get { return _INDCTAXRESDADDRESS3; } set { SetValue(ref _INDCTAXRESDADDRESS3, value, nameof(INDCTAXRESDADDRESS3)); } }
        private string _INDCTAXRESDCOUNTRY3; public string INDCTAXRESDCOUNTRY3 { get { return _INDCTAXRESDCOUNTRY3; } set { SetValue(ref _INDCTAXRESDCOUNTRY3, value, nameof(INDCTAXRESDCOUNTRY3)); } }
        /// <summary>
        /// Holder 3's tax id and TIN type are unchecked strings, as for the other two holders.
        /// </summary>
        private string _INDCTAXIDNUMBER3; public string INDCTAXIDNUMBER3 { get { return _INDCTAXIDNUMBER3; } set { SetValue(ref _INDCTAXIDNUMBER3, value, nameof(INDCTAXIDNUMBER3)); } }
        private string _INDCTINTYPE3; public string INDCTINTYPE3 { get { return _INDCTINTYPE3; } set { SetValue(ref _INDCTINTYPE3, value, nameof(INDCTINTYPE3)); } }
        private string _INDCMARITALSTATUS3; public string INDCMARITALSTATUS3 { get { return _INDCMARITALSTATUS3; } set { SetValue(ref _INDCMARITALSTATUS3, value, nameof(INDCMARITALSTATUS3)); } }
        private string _INDCMAIDENNAME3; public string INDCMAIDENNAME3 { get { return _INDCMAIDENNAME3; } set { SetValue(ref _INDCMAIDENNAME3, value, nameof(INDCMAIDENNAME3)); } }
        private string _INDCMOTHERNAME3; public string INDCMOTHERNAME3 { get { return _INDCMOTHERNAME3; } set { SetValue(ref _INDCMOTHERNAME3, value, nameof(INDCMOTHERNAME3)); } }
        private string _INDCKYCPERSONNAME3; public string INDCKYCPERSONNAME3 { get { return _INDCKYCPERSONNAME3; } set { SetValue(ref _INDCKYCPERSONNAME3, value, nameof(INDCKYCPERSONNAME3)); } }
        private string _INDCKYCDESIGNATION3; public string INDCKYCDESIGNATION3 { get { return _INDCKYCDESIGNATION3; } set { SetValue(ref _INDCKYCDESIGNATION3, value, nameof(INDCKYCDESIGNATION3)); } }
        /// <summary>
        /// This is the last property of holder 3. Any index or loop a caller runs over the holders
        /// stops at suffix 3, because no fourth block exists.
        /// </summary>
        private DateTime _INDCKYCVERIFICATIONDATE3; public DateTime INDCKYCVERIFICATIONDATE3 { get { return _INDCKYCVERIFICATIONDATE3; } set { SetValue(ref _INDCKYCVERIFICATIONDATE3, value, nameof(INDCKYCVERIFICATIONDATE3)); } }
    }
}
