/*
 * The KYC registration details of a non-individual holder: company, names, address proof
 * and in-person verification details.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The class carries only data, and nearly every property name ends in NI. Two do not:
    /// CMOBILEAI ends in AI like the fields of KraNonIndSC, and NCORFAXNUMBER has no suffix. A name
    /// built by appending NI to a base name therefore does not match those two.
    /// </summary>
    public class KRANonIndHolderSC : ModelBase<KRANonIndHolderSC>
    {
        /// <summary>
        /// CANYOTHERINFORMATIONNI is free text held as a string, and no length or format rule is
        /// applied here.
        /// </summary>
        private string _CANYOTHERINFORMATIONNI; public string CANYOTHERINFORMATIONNI { get { return _CANYOTHERINFORMATIONNI; } set { SetValue(ref _CANYOTHERINFORMATIONNI, value, nameof(CANYOTHERINFORMATIONNI)); } }
        /// <summary>
        /// CCOMPANYCODENI and CCOMPANYOTHERSNI are stored independently. The class does not require
        /// the second to be set or cleared according to the first.
        /// </summary>
        private string _CCOMPANYCODENI; public string CCOMPANYCODENI { get { return _CCOMPANYCODENI; } set { SetValue(ref _CCOMPANYCODENI, value, nameof(CCOMPANYCODENI)); } }
        private string _CCOMPANYOTHERSNI; public string CCOMPANYOTHERSNI { get { return _CCOMPANYOTHERSNI; } set { SetValue(ref _CCOMPANYOTHERSNI, value, nameof(CCOMPANYOTHERSNI)); } }
        /// <summary>
        /// The address proof fields come in two parallel groups, COR and PFR. Each group has a
        /// proof code, a reference id, a proof date and a country code. Only the PFR group also has
        /// a state code, CPFRSTATECODENI.
        /// </summary>
        private string _CCORADDRESSPROOFCODENI; public string CCORADDRESSPROOFCODENI { get { return _CCORADDRESSPROOFCODENI; } set { SetValue(ref _CCORADDRESSPROOFCODENI, value, nameof(CCORADDRESSPROOFCODENI)); } }
        /// <summary>
        /// CDOCIPVCODENI and DDOCIPVDATENI pair a code with a date, but the class does not require
        /// either one when the other is set.
        /// </summary>
        private string _CDOCIPVCODENI; public string CDOCIPVCODENI { get { return _CDOCIPVCODENI; } set { SetValue(ref _CDOCIPVCODENI, value, nameof(CDOCIPVCODENI)); } }
        private string _CNAMEASPERPANNI; public string CNAMEASPERPANNI { get { return _CNAMEASPERPANNI; } set { SetValue(ref _CNAMEASPERPANNI, value, nameof(CNAMEASPERPANNI)); } }
        private string _CNAMEOFPERSONDOINGIPVNI; public string CNAMEOFPERSONDOINGIPVNI { get { return _CNAMEOFPERSONDOINGIPVNI; } set { SetValue(ref _CNAMEOFPERSONDOINGIPVNI, value, nameof(CNAMEOFPERSONDOINGIPVNI)); } }
        private string _CORGPERSONIPVNI; public string CORGPERSONIPVNI { get { return _CORGPERSONIPVNI; } set { SetValue(ref _CORGPERSONIPVNI, value, nameof(CORGPERSONIPVNI)); } }
        /// <summary>
        /// CPANCOPYENCLOSEDNI is a string rather than a bool, so the values that mark yes or no are
        /// chosen by the code that fills it.
        /// </summary>
        private string _CPANCOPYENCLOSEDNI; public string CPANCOPYENCLOSEDNI { get { return _CPANCOPYENCLOSEDNI; } set { SetValue(ref _CPANCOPYENCLOSEDNI, value, nameof(CPANCOPYENCLOSEDNI)); } }
        /// <summary>
        /// CPANEXEMPTEDNI, CPANEXEMPTCODENI and CPANEXEMPTIDPROOFNI are three separate strings.
        /// Nothing here requires a code or a proof to accompany the exempted value.
        /// </summary>
        private string _CPANEXEMPTCODENI; public string CPANEXEMPTCODENI { get { return _CPANEXEMPTCODENI; } set { SetValue(ref _CPANEXEMPTCODENI, value, nameof(CPANEXEMPTCODENI)); } }
        private string _CPANEXEMPTEDNI; public string CPANEXEMPTEDNI { get { return _CPANEXEMPTEDNI; } set { SetValue(ref _CPANEXEMPTEDNI, value, nameof(CPANEXEMPTEDNI)); } }
        private string _CPANEXEMPTIDPROOFNI; public string CPANEXEMPTIDPROOFNI { get { return _CPANEXEMPTIDPROOFNI; } set { SetValue(ref _CPANEXEMPTIDPROOFNI, value, nameof(CPANEXEMPTIDPROOFNI)); } }
        /// <summary>
        /// CPEPSTATUSCODENI, CRESDSTATUSCODENI, CNRIPROOFCODENI and CDOCSUBMISSIONCODENI are codes
        /// kept as strings. Any string can be assigned to them, including one that is not in any
        /// code list.
        /// </summary>
        private string _CPEPSTATUSCODENI; public string CPEPSTATUSCODENI { get { return _CPEPSTATUSCODENI; } set { SetValue(ref _CPEPSTATUSCODENI, value, nameof(CPEPSTATUSCODENI)); } }
        private string _CPLACEOFINCORPORATEIONNI; public string CPLACEOFINCORPORATEIONNI { get { return _CPLACEOFINCORPORATEIONNI; } set { SetValue(ref _CPLACEOFINCORPORATEIONNI, value, nameof(CPLACEOFINCORPORATEIONNI)); } }
        private string _CREGISTRATIONNUMBERNI; public string CREGISTRATIONNUMBERNI { get { return _CREGISTRATIONNUMBERNI; } set { SetValue(ref _CREGISTRATIONNUMBERNI, value, nameof(CREGISTRATIONNUMBERNI)); } }
        private string _CRESDSTATUSCODENI; public string CRESDSTATUSCODENI { get { return _CRESDSTATUSCODENI; } set { SetValue(ref _CRESDSTATUSCODENI, value, nameof(CRESDSTATUSCODENI)); } }
        /// <summary>
        /// All five dates in this class are non-nullable DateTime, so each reads as
        /// DateTime.MinValue until it is assigned. A test for a missing date compares against
        /// default(DateTime).
        /// </summary>
        private DateTime _DCOMMENCEMENTDATENI; public DateTime DCOMMENCEMENTDATENI { get { return _DCOMMENCEMENTDATENI; } set { SetValue(ref _DCOMMENCEMENTDATENI, value, nameof(DCOMMENCEMENTDATENI)); } }
        private DateTime _DDOCIPVDATENI; public DateTime DDOCIPVDATENI { get { return _DDOCIPVDATENI; } set { SetValue(ref _DDOCIPVDATENI, value, nameof(DDOCIPVDATENI)); } }
        private DateTime _DNETWORTHDATENI; public DateTime DNETWORTHDATENI { get { return _DNETWORTHDATENI; } set { SetValue(ref _DNETWORTHDATENI, value, nameof(DNETWORTHDATENI)); } }
        /// <summary>
        /// NNETWORTHNI is an int, so the net worth is held as a whole number between -2,147,483,648
        /// and 2,147,483,647. A fractional amount cannot be stored in it, and a larger amount does
        /// not fit. It pairs with DNETWORTHDATENI.
        /// </summary>
        private int _NNETWORTHNI; public int NNETWORTHNI { get { return _NNETWORTHNI; } set { SetValue(ref _NNETWORTHNI, value, nameof(NNETWORTHNI)); } }
        private string _CCORADDRESSPROOFREFIDNI; public string CCORADDRESSPROOFREFIDNI { get { return _CCORADDRESSPROOFREFIDNI; } set { SetValue(ref _CCORADDRESSPROOFREFIDNI, value, nameof(CCORADDRESSPROOFREFIDNI)); } }
        private string _CCORCOUNTRYCODENI; public string CCORCOUNTRYCODENI { get { return _CCORCOUNTRYCODENI; } set { SetValue(ref _CCORCOUNTRYCODENI, value, nameof(CCORCOUNTRYCODENI)); } }
        private string _CDOCSUBMISSIONCODENI; public string CDOCSUBMISSIONCODENI { get { return _CDOCSUBMISSIONCODENI; } set { SetValue(ref _CDOCSUBMISSIONCODENI, value, nameof(CDOCSUBMISSIONCODENI)); } }
        /// <summary>
        /// CMOBILEAI is declared among the NI fields but carries the AI suffix used in KraNonIndSC.
        /// It is a string, unlike the int phone fields below.
        /// </summary>
        private string _CMOBILEAI; public string CMOBILEAI { get { return _CMOBILEAI; } set { SetValue(ref _CMOBILEAI, value, nameof(CMOBILEAI)); } }
        private string _CNRIPROOFCODENI; public string CNRIPROOFCODENI { get { return _CNRIPROOFCODENI; } set { SetValue(ref _CNRIPROOFCODENI, value, nameof(CNRIPROOFCODENI)); } }
        private string _CPFRADDRESSPROOFCODENI; public string CPFRADDRESSPROOFCODENI { get { return _CPFRADDRESSPROOFCODENI; } set { SetValue(ref _CPFRADDRESSPROOFCODENI, value, nameof(CPFRADDRESSPROOFCODENI)); } }
        private string _CPFRADDRESSPROOFREFIDNI; public string CPFRADDRESSPROOFREFIDNI { get { return _CPFRADDRESSPROOFREFIDNI; } set { SetValue(ref _CPFRADDRESSPROOFREFIDNI, value, nameof(CPFRADDRESSPROOFREFIDNI)); } }
        private string _CPFRCOUNTRYCODENI; public string CPFRCOUNTRYCODENI { get { return _CPFRCOUNTRYCODENI; } set { SetValue(ref _CPFRCOUNTRYCODENI, value, nameof(CPFRCOUNTRYCODENI)); } }
        private string _CPFRSTATECODENI; public string CPFRSTATECODENI { get { return _CPFRSTATECODENI; } set { SetValue(ref _CPFRSTATECODENI, value, nameof(CPFRSTATECODENI)); } }
        private string _CSTATEOTHERNI; public string CSTATEOTHERNI { get { return _CSTATEOTHERNI; } set { SetValue(ref _CSTATEOTHERNI, value, nameof(CSTATEOTHERNI)); } }
        private DateTime _DCORADDRESSPROOFDATENI; public DateTime DCORADDRESSPROOFDATENI { get { return _DCORADDRESSPROOFDATENI; } set { SetValue(ref _DCORADDRESSPROOFDATENI, value, nameof(DCORADDRESSPROOFDATENI)); } }
        private DateTime _DPFRADDRESSPROOFDATENI; public DateTime DPFRADDRESSPROOFDATENI { get { return _DPFRADDRESSPROOFDATENI; } set { SetValue(ref _DPFRADDRESSPROOFDATENI, value, nameof(DPFRADDRESSPROOFDATENI)); } }
        /// <summary>
        /// The five COR contact numbers (NCORFAXNUMBER, NCORISDNUMBERNI, NCOROFFTELNUMBERNI,
        /// NCORRESTELNUMBERNI and NCORSTDNUMBERNI) are ints. Each is stored as a numeric value
        /// without leading zeros and must fit in int's range, up to 2,147,483,647.
        /// </summary>
        private int _NCORFAXNUMBER; public int NCORFAXNUMBER { get { return _NCORFAXNUMBER; } set { SetValue(ref _NCORFAXNUMBER, value, nameof(NCORFAXNUMBER)); } }
        private int _NCORISDNUMBERNI; public int NCORISDNUMBERNI { get { return _NCORISDNUMBERNI; } set { SetValue(ref _NCORISDNUMBERNI, value, nameof(NCORISDNUMBERNI)); } }
        private int _NCOROFFTELNUMBERNI; public int NCOROFFTELNUMBERNI { get { return _NCOROFFTELNUMBERNI; } set { SetValue(ref _NCOROFFTELNUMBERNI, value, nameof(NCOROFFTELNUMBERNI)); } }
        private int _NCORRESTELNUMBERNI; public int NCORRESTELNUMBERNI { get { return _NCORRESTELNUMBERNI; } set { SetValue(ref _NCORRESTELNUMBERNI, value, nameof(NCORRESTELNUMBERNI)); } }
        private int _NCORSTDNUMBERNI; public int NCORSTDNUMBERNI { get { return _NCORSTDNUMBERNI; } set { SetValue(ref _NCORSTDNUMBERNI, value, nameof(NCORSTDNUMBERNI)); } }
    }
}
