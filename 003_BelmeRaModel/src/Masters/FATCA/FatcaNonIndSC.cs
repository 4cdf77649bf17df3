/*
 * FATCA declaration of a non-individual account (fields suffixed NI).
 */
using System;

namespace BelmeRa.Model.Masters.FATCA
{
    /// <summary>
    /// This model is a single block of 22 properties in the same order as one holder block of
    /// FatcaIndividualSC. It uses suffix NI in place of 1, 2 or 3 and the same INDC, INDN and INDD
    /// prefixes. A copy between the two types has to map names by hand, because several are spelled
    /// differently.
    /// </summary>
    public class FatcaNonIndSC : ModelBase<FatcaNonIndSC>
    {
        private string _INDCCLIENTTYPENI; public string INDCCLIENTTYPENI { get { return _INDCCLIENTTYPENI; } set { SetValue(ref _INDCCLIENTTYPENI, value, nameof(INDCCLIENTTYPENI)); } }
        /// <summary>
        /// This property and the next are spelled INDCFATHERSNAMENI and INDCSPAUSENAMENI, unlike
        /// the matching FatcaIndividualSC properties. Code that builds names from a suffix, for
        /// example "INDCFATHERNAME" + "NI", would not find them.
        /// </summary>
        private string _INDCFATHERSNAMENI; public string INDCFATHERSNAMENI { get { return _INDCFATHERSNAMENI; } set { SetValue(ref _INDCFATHERSNAMENI, value, nameof(INDCFATHERSNAMENI)); } }
        private string _INDCSPAUSENAMENI; public string INDCSPAUSENAMENI { get { return _INDCSPAUSENAMENI; } set { SetValue(ref _INDCSPAUSENAMENI, value, nameof(INDCSPAUSENAMENI)); } }
        private string _INDCGENDERNI; public string INDCGENDERNI { get { return _INDCGENDERNI; } set { SetValue(ref _INDCGENDERNI, value, nameof(INDCGENDERNI)); } }
        /// <summary>
        /// The occupation code is the only int in this model and reads 0 when unset.
        /// </summary>
        private int _INDNOCCUPATIONCODENI; public int INDNOCCUPATIONCODENI { get { return _INDNOCCUPATIONCODENI; } set { SetValue(ref _INDNOCCUPATIONCODENI, value, nameof(INDNOCCUPATIONCODENI)); } }
        private string _INDCNATIONALITYNI; public string INDCNATIONALITYNI { get { return _INDCNATIONALITYNI; } set { SetValue(ref _INDCNATIONALITYNI, value, nameof(INDCNATIONALITYNI)); } }
        /// <summary>
        /// Both dates are non-nullable, so whichever one a record lacks reads DateTime.MinValue.
        /// </summary>
        private DateTime _INDDDATEOFBIRTHNI; public DateTime INDDDATEOFBIRTHNI { get { return _INDDDATEOFBIRTHNI; } set { SetValue(ref _INDDDATEOFBIRTHNI, value, nameof(INDDDATEOFBIRTHNI)); } }
        private DateTime _INDDDATEOFINCORPORATIONNI; public DateTime INDDDATEOFINCORPORATIONNI { get { return _INDDDATEOFINCORPORATIONNI; } set { SetValue(ref _INDDDATEOFINCORPORATIONNI, value, nameof(INDDDATEOFINCORPORATIONNI)); } }
        private string _INDCBIRTHCITYNI; public string INDCBIRTHCITYNI { get { return _INDCBIRTHCITYNI; } set { SetValue(ref _INDCBIRTHCITYNI, value, nameof(INDCBIRTHCITYNI)); } }
        private string _INDCPLACEOFBIRTHNI; public string INDCPLACEOFBIRTHNI { get { return _INDCPLACEOFBIRTHNI; } set { SetValue(ref _INDCPLACEOFBIRTHNI, value, nameof(INDCPLACEOFBIRTHNI)); } }
        private string _INDCBIRTHCOUNTRYNI; public string INDCBIRTHCOUNTRYNI { get { return _INDCBIRTHCOUNTRYNI; } set { SetValue(ref _INDCBIRTHCOUNTRYNI, value, nameof(INDCBIRTHCOUNTRYNI)); } }
        /// <summary>
        /// The other-tax-residence value does not require or clear the tax address, country, id or
        /// TIN type that follow. Each is stored as given.
        /// </summary>
        private string _INDCOTHERTAXRESDNI; public string INDCOTHERTAXRESDNI { get { return _INDCOTHERTAXRESDNI; } set { SetValue(ref _INDCOTHERTAXRESDNI, value, nameof(INDCOTHERTAXRESDNI)); } }
        private string _INDCTAXRESDADDRESSNI; public string INDCTAXRESDADDRESSNI { get { return _INDCTAXRESDADDRESSNI; } set { SetValue(ref _INDCTAXRESDADDRESSNI, value, nameof(INDCTAXRESDADDRESSNI)); } }
        private string _INDCTAXRESDCOUNTRYNI; public string INDCTAXRESDCOUNTRYNI { get { return _INDCTAXRESDCOUNTRYNI; } set { SetValue(ref _INDCTAXRESDCOUNTRYNI, value, nameof(INDCTAXRESDCOUNTRYNI)); } }
        private string _INDCTAXIDNUMBERNI; public string INDCTAXIDNUMBERNI { get { return _INDCTAXIDNUMBERNI; } set { SetValue(ref _INDCTAXIDNUMBERNI, value, nameof(INDCTAXIDNUMBERNI)); } }
        /// <summary>
        /// This property is spelled INDCTINYPENI, unlike INDCTINTYPE1 to INDCTINTYPE3 in
        /// FatcaIndividualSC. Any mapping by name has to use this exact name.
        /// </summary>
        private string _INDCTINYPENI; public string INDCTINYPENI { get { return _INDCTINYPENI; } set { SetValue(ref _INDCTINYPENI, value, nameof(INDCTINYPENI)); } }
        /// <summary>
        /// Marital status, maiden name and the name stored in INDCMOTHERNAMENI are independent
        /// strings. None is checked against another.
        /// </summary>
        private string _INDCMARITALSTATUSNI; public string INDCMARITALSTATUSNI { get { return _INDCMARITALSTATUSNI; } set { SetValue(ref _INDCMARITALSTATUSNI, value, nameof(INDCMARITALSTATUSNI)); } }
        private string _INDCMAIDENNAMENI; public string INDCMAIDENNAMENI { get { return _INDCMAIDENNAMENI; } set { SetValue(ref _INDCMAIDENNAMENI, value, nameof(INDCMAIDENNAMENI)); } }
        private string _INDCMOTHERNAMENI; public string INDCMOTHERNAMENI { get { return _INDCMOTHERNAMENI; } set { SetValue(ref _INDCMOTHERNAMENI, value, nameof(INDCMOTHERNAMENI)); } }
        private string _INDCKYCPERSONNAMENI; public string INDCKYCPERSONNAMENI { get { return _INDCKYCPERSONNAMENI; } set { SetValue(ref _INDCKYCPERSONNAMENI, value, nameof(INDCKYCPERSONNAMENI)); } }
        private string _INDCKYCDESIGNATIONNI; public string INDCKYCDESIGNATIONNI { get { return _INDCKYCDESIGNATIONNI; } set { SetValue(ref _INDCKYCDESIGNATIONNI, value, nameof(INDCKYCDESIGNATIONNI)); } }
        /// <summary>
        /// The KYC verification date, like the other dates, reads DateTime.MinValue until set.
        /// </summary>
        private DateTime _INDCKYCVERIFICATIONDATENI; public DateTime INDCKYCVERIFICATIONDATENI { get { return _INDCKYCVERIFICATIONDATENI; } set { SetValue(ref _INDCKYCVERIFICATIONDATENI, value, nameof(INDCKYCVERIFICATIONDATENI)); } }
    }
}
