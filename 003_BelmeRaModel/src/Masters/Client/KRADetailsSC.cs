/*
 * Holds a flat record of string, whole-number and nullable date values. Most are laid out in three
 * parallel slots marked by the suffixes 1, 2 and 3: a main group, a COR-prefixed group and a
 * PFR-prefixed group, plus two CKYC values with no suffix. Each property is a plain wrapper: the
 * getter returns its private backing field, and the setter passes that field by reference, the new
 * value and the property's name as a string to SetValue, inherited from ModelBase. No setter
 * touches any field but its own, so properties can be set in any order and none depends on
 * another. A new instance starts at the language defaults: null for strings and dates, 0 for the
 * int and long members.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters.Client
{
   /// <summary>
   /// The class passes itself as the type argument to ModelBase, so members of that base declared
   /// in terms of its type parameter work with KRADetailsSC directly. The class has no constructor,
   /// methods or validation of its own. Anything beyond storing a value happens in the inherited
   /// SetValue, which receives every assignment made through a property setter.
   /// </summary>
   public class KRADetailsSC : ModelBase<KRADetailsSC>
    {

        /// <summary>
        /// Fields from here to the next blank line are the slot-1 group. Each one backs the public
        /// property of the same name without the underscore. Adding a member means adding the field
        /// here, the property below and, for the other two slots, matching fields and properties
        /// with suffixes 2 and 3, so the three groups stay parallel.
        /// </summary>
        private string _CUPDATECODE1;
        private string _CPOSCODE1;
        private string _CENTITYCODE1;
        private string _CAPPLICATIONNUMBER1;
        /// <summary>
        /// Dates are nullable, so null means "no date supplied" and is distinct from any real date.
        /// DateTime.MinValue would be a stored value, not an absence. A fresh instance reads null
        /// here until the property is assigned.
        /// </summary>
        private DateTime? _DAPPLICATIONDATE1;
        private string _CPANCOPYENCLOSED1;
        private string _CPANEXEMPTED1;
        private string _CPANEXEMPTCODE1;
        private string _CPANEXEMPTIDPROOF1;
        private string _CDOCIPVCODE1;
        private DateTime? _DDOCIPVDATE1;
        private string _CGENDERCODE1;
        private DateTime? _DCOMMENCEMENTDATE1;
        private string _CNATIONALITYCODE1;
        private string _CNATIONALITYOTHERS1;
        private string _CCOMPANYCODE1;
        private string _CCOMPANYOTHERS1;
        private string _CRESDSTATUSCODE1;
        private string _CNRIPROOFCODE1;
        /// <summary>
        /// This is the only member of the slot-1 group held as a long. Its range reaches
        /// 9,223,372,036,854,775,807, so a twelve-digit value such as 123456789012 fits, even
        /// though it is above the int maximum of 2,147,483,647. Being numeric, it cannot keep
        /// leading zeros: 0012 is stored and read back as 12. An unset value reads as 0, which is
        /// indistinguishable from an explicit 0.
        /// </summary>
        private long _NADHARUIDNUMBER1;
        private string _CADDRESSFLAG1;
        private string _CAICODE1;
        private string _COCCUPATIONCODE1;
        private string _COCCUPATIONOTHERS1;
        private string _CPEPSTATUSCODE1;
        private string _CDOCSUBMISSIONCODE1;
        private string _CMARITALSTATUSCODE1;
        /// <summary>
        /// Held as an int, so only whole numbers from -2,147,483,648 to 2,147,483,647 fit. A
        /// fractional amount such as 1500.75 cannot be stored without the caller converting it
        /// first. A value above the maximum cannot be assigned without an explicit cast that wraps
        /// or throws, depending on the checked context. The field starts at 0, so an unset amount
        /// and an explicit zero look the same.
        /// </summary>
        private int _NNETWORTH1;
        private DateTime? _DNETWORTHDATE1;
        private string _CPLACEOFINCORPORATEION1;
        private string _CANYOTHERINFORMATION1;
        private string _CREGISTRATIONNUMBER1;
        private string _CERRORCODE1;
        private string _CEIDNUMBER1;
        private string _CNAMEOFPERSONDOINGIPV1;
        private string _CIPVPERSONDESIGNATION1;
        private string _CORGPERSONIPV1;
        private string _CFNAMEASPERPAN1;
        private string _CMNAMEASPERPAN1;
        private string _CLNAMEASPERPAN1;
        private string _CNAMEASPERPAN1;

        /// <summary>
        /// The slot-2 group repeats the slot-1 group member for member and type for type, differing
        /// only in the suffix. Code that copies or maps one slot onto another can therefore pair
        /// members by swapping the trailing digit.
        /// </summary>
        private string _CUPDATECODE2;
        private string _CPOSCODE2;
        private string _CENTITYCODE2;
        private string _CAPPLICATIONNUMBER2;
        private DateTime? _DAPPLICATIONDATE2;
        private string _CPANCOPYENCLOSED2;
        private string _CPANEXEMPTED2;
        private string _CPANEXEMPTCODE2;
        private string _CPANEXEMPTIDPROOF2;
        private string _CDOCIPVCODE2;
        private DateTime? _DDOCIPVDATE2;
        private string _CGENDERCODE2;
        private DateTime? _DCOMMENCEMENTDATE2;
        private string _CNATIONALITYCODE2;
        private string _CNATIONALITYOTHERS2;
        private string _CCOMPANYCODE2;
        private string _CCOMPANYOTHERS2;
        private string _CRESDSTATUSCODE2;
        private string _CNRIPROOFCODE2;
        /// <summary>
        /// Slot-2 counterpart of the long in slot 1, with the same range, the same loss of leading
        /// zeros and the same 0 default when nothing is assigned.
        /// </summary>
        private long _NADHARUIDNUMBER2;
        private string _CADDRESSFLAG2;
        private string _CAICODE2;
        private string _COCCUPATIONCODE2;
        private string _COCCUPATIONOTHERS2;
        private string _CPEPSTATUSCODE2;
        private string _CDOCSUBMISSIONCODE2;
        private string _CMARITALSTATUSCODE2;
        /// <summary>
        /// Whole-number int like its slot-1 twin, so 2,147,483,647 is the largest value it can hold
        /// and an unset value reads as 0.
        /// </summary>
        private int _NNETWORTH2;
        private DateTime? _DNETWORTHDATE2;
        private string _CPLACEOFINCORPORATEION2;
        private string _CANYOTHERINFORMATION2;
        private string _CREGISTRATIONNUMBER2;
        private string _CERRORCODE2;
        private string _CEIDNUMBER2;
        private string _CNAMEOFPERSONDOINGIPV2;
        private string _CIPVPERSONDESIGNATION2;
        private string _CORGPERSONIPV2;
        private string _CFNAMEASPERPAN2;
        private string _CMNAMEASPERPAN2;
        private string _CLNAMEASPERPAN2;
        private string _CNAMEASPERPAN2;


        /// <summary>
        /// The slot-3 group is the third copy of the same member list, again matching slot 1 in
        /// order and types, with suffix 3.
        /// </summary>
        private string _CUPDATECODE3;
        private string _CPOSCODE3;
        private string _CENTITYCODE3;
        private string _CAPPLICATIONNUMBER3;
        private DateTime? _DAPPLICATIONDATE3;
        private string _CPANCOPYENCLOSED3;
        private string _CPANEXEMPTED3;
        private string _CPANEXEMPTCODE3;
        private string _CPANEXEMPTIDPROOF3;
        private string _CDOCIPVCODE3;
        private DateTime? _DDOCIPVDATE3;
        private string _CGENDERCODE3;
        private DateTime? _DCOMMENCEMENTDATE3;
        private string _CNATIONALITYCODE3;
        private string _CNATIONALITYOTHERS3;
        private string _CCOMPANYCODE3;
        private string _CCOMPANYOTHERS3;
        private string _CRESDSTATUSCODE3;
        private string _CNRIPROOFCODE3;
        /// <summary>
        /// Slot-3 long, behaving as the other two: up to nineteen digits, no leading zeros, default
        /// 0.
        /// </summary>
        private long _NADHARUIDNUMBER3;
        private string _CADDRESSFLAG3;
        private string _CAICODE3;
        private string _COCCUPATIONCODE3;
        private string _COCCUPATIONOTHERS3;
        private string _CPEPSTATUSCODE3;
        private string _CDOCSUBMISSIONCODE3;
        private string _CMARITALSTATUSCODE3;
        /// <summary>
        /// Slot-3 int amount with the same whole-number range and zero default as slots 1 and 2.
        /// </summary>
        private int _NNETWORTH3;
        private DateTime? _DNETWORTHDATE3;
        private string _CPLACEOFINCORPORATEION3;
        private string _CANYOTHERINFORMATION3;
        private string _CREGISTRATIONNUMBER3;
        private string _CERRORCODE3;
        private string _CEIDNUMBER3;
        private string _CNAMEOFPERSONDOINGIPV3;
        private string _CIPVPERSONDESIGNATION3;
        private string _CORGPERSONIPV3;
        private string _CFNAMEASPERPAN3;
        private string _CMNAMEASPERPAN3;
        private string _CLNAMEASPERPAN3;
        private string _CNAMEASPERPAN3;


        /// <summary>
        /// The COR group for slot 1. Phone-style numbers here are split into separate numeric parts
        /// rather than one string. The mobile member is a long and the other number members are
        /// ints. A ten-digit value such as 9876543210 is above the int maximum of 2,147,483,647, so
        /// it fits the mobile member but not the int members.
        /// </summary>
        private string _CCORSTATECODE1;
        private string _CCORCOUNTRYCODE1;
        /// <summary>
        /// Stored as an int, so a leading zero in an entered code is lost: 007 becomes 7. Any code
        /// that later rebuilds the text form has to restore the zeros itself.
        /// </summary>
        private int _NCORISDNUMBER1;
        private int _NCORSTDNUMBER1;
        private int _NCOROFFTELNUMBER1;
        private int _NCORRESTELNUMBER1;
        /// <summary>
        /// A long, so values of ten or more digits fit here where they would overflow the
        /// neighbouring int members. An absent number reads as 0.
        /// </summary>
        private long _NCORMOBILENUMBER1;
        private int _NCORFAXNUMBER1;
        private string _CCORADDRESSPROOFCODE1;
        private string _CCORADDRESSPROOFREFID1;
        /// <summary>
        /// Nullable like every date in the class. Null means no proof date was given, independent
        /// of whether the proof code and reference beside it are filled in.
        /// </summary>
        private DateTime? _DCORADDRESSPROOFDATE1;
        private string _CPLACEOFBIRTH1;

        /// <summary>
        /// The slot-2 COR group, one-for-one with slot 1: the same int and long split for numbers
        /// and the same nullable date.
        /// </summary>
        private string _CCORSTATECODE2;
        private string _CCORCOUNTRYCODE2;
        private int _NCORISDNUMBER2;
        private int _NCORSTDNUMBER2;
        private int _NCOROFFTELNUMBER2;
        private int _NCORRESTELNUMBER2;
        private long _NCORMOBILENUMBER2;
        private int _NCORFAXNUMBER2;
        private string _CCORADDRESSPROOFCODE2;
        private string _CCORADDRESSPROOFREFID2;
        private DateTime? _DCORADDRESSPROOFDATE2;
        private string _CPLACEOFBIRTH2;

        /// <summary>
        /// The slot-3 COR group, built to the same shape as the slot-1 and slot-2 COR groups.
        /// </summary>
        private string _CCORSTATECODE3;
        private string _CCORCOUNTRYCODE3;
        private int _NCORISDNUMBER3;
        private int _NCORSTDNUMBER3;
        private int _NCOROFFTELNUMBER3;
        private int _NCORRESTELNUMBER3;
        private long _NCORMOBILENUMBER3;
        private int _NCORFAXNUMBER3;
        private string _CCORADDRESSPROOFCODE3;
        private string _CCORADDRESSPROOFREFID3;
        private DateTime? _DCORADDRESSPROOFDATE3;
        private string _CPLACEOFBIRTH3;


        /// <summary>
        /// The PFR group for slot 1 is a smaller set than the COR group. It has state, country and
        /// proof members but no phone numbers, so only strings and one nullable date appear here.
        /// </summary>
        private string _CPFRSTATECODE1;
        private string _CPFRCOUNTRYCODE1;
        private string _CPFRADDRESSPROOFCODE1;
        private string _CPFRADDRESSPROOFREFID1;
        private DateTime? _DPFRADDRESSPROOFDATE1;

        /// <summary>
        /// Slot-2 PFR members, matching the slot-1 PFR shape.
        /// </summary>
        private string _CPFRSTATECODE2;
        private string _CPFRCOUNTRYCODE2;
        private string _CPFRADDRESSPROOFCODE2;
        private string _CPFRADDRESSPROOFREFID2;
        private DateTime? _DPFRADDRESSPROOFDATE2;

        /// <summary>
        /// Slot-3 PFR members, matching the other two PFR groups.
        /// </summary>
        private string _CPFRSTATECODE3;
        private string _CPFRCOUNTRYCODE3;
        private string _CPFRADDRESSPROOFCODE3;
        private string _CPFRADDRESSPROOFREFID3;
        private DateTime? _DPFRADDRESSPROOFDATE3;

        /// <summary>
        /// Unlike almost everything above, these two CKYC members have no slot suffix. The instance
        /// holds a single value for each rather than one per slot, so copying slot data between
        /// instances does not carry them along.
        /// </summary>
        private string _CHOLDERTYPECODECKYC;
        private string _CRISKCATEGORYCKYC;








        /// <summary>
        /// First of the property wrappers, all of which follow this shape. The Display attribute
        /// from System.ComponentModel.DataAnnotations carries a display name, here spelled the same
        /// as the property. The setter hands SetValue a ref to the field, so the base code reads
        /// and replaces the stored value in place. The quoted name is a plain string the compiler
        /// does not check, so renaming the property means editing that string too.
        /// </summary>
        [Display(Name = "CUPDATECODE1")]
        public string CUPDATECODE1
        {
            // The getter returns the field unchanged, with no defaulting or trimming, so a caller
            // sees exactly what was last assigned, including null or an empty string.
            get { return _CUPDATECODE1; }
            set { SetValue(ref _CUPDATECODE1, value, "CUPDATECODE1"); }
        }

        [Display(Name = "CPOSCODE1")]
        public string CPOSCODE1
        {
            get { return _CPOSCODE1; }
            set { SetValue(ref _CPOSCODE1, value, "CPOSCODE1"); }
        }

        [Display(Name = "CENTITYCODE1")]
        public string CENTITYCODE1
        {
            get { return _CENTITYCODE1; }
            set { SetValue(ref _CENTITYCODE1, value, "CENTITYCODE1"); }
        }

        [Display(Name = "CAPPLICATIONNUMBER1")]
        public string CAPPLICATIONNUMBER1
        {
            get { return _CAPPLICATIONNUMBER1; }
            set { SetValue(ref _CAPPLICATIONNUMBER1, value, "CAPPLICATIONNUMBER1"); }
        }

        /// <summary>
        /// Assigning null to this nullable date clears it back to the unset state. Any DateTime,
        /// including one with a time of day, is stored as given, since nothing here strips the time
        /// part.
        /// </summary>
        [Display(Name = "DAPPLICATIONDATE1")]
        public DateTime? DAPPLICATIONDATE1
        {
            get { return _DAPPLICATIONDATE1; }
            set { SetValue(ref _DAPPLICATIONDATE1, value, "DAPPLICATIONDATE1"); }
        }

        [Display(Name = "CPANCOPYENCLOSED1")]
        public string CPANCOPYENCLOSED1
        {
            get { return _CPANCOPYENCLOSED1; }
            set { SetValue(ref _CPANCOPYENCLOSED1, value, "CPANCOPYENCLOSED1"); }
        }

        /// <summary>
        /// Held as a string rather than a bool, so any text, an empty string or null is accepted.
        /// The set of allowed values is not enforced anywhere in this class.
        /// </summary>
        [Display(Name = "CPANEXEMPTED1")]
        public string CPANEXEMPTED1
        {
            get { return _CPANEXEMPTED1; }
            set { SetValue(ref _CPANEXEMPTED1, value, "CPANEXEMPTED1"); }
        }

        /// <summary>
        /// The class holds no link between this code and the string property above it. Setting one
        /// leaves the other as it was, so any rule that one requires the other has to be kept by
        /// the caller.
        /// </summary>
        [Display(Name = "CPANEXEMPTCODE1")]
        public string CPANEXEMPTCODE1
        {
            get { return _CPANEXEMPTCODE1; }
            set { SetValue(ref _CPANEXEMPTCODE1, value, "CPANEXEMPTCODE1"); }
        }

        [Display(Name = "CPANEXEMPTIDPROOF1")]
        public string CPANEXEMPTIDPROOF1
        {
            get { return _CPANEXEMPTIDPROOF1; }
            set { SetValue(ref _CPANEXEMPTIDPROOF1, value, "CPANEXEMPTIDPROOF1"); }
        }

        [Display(Name = "CDOCIPVCODE1")]
        public string CDOCIPVCODE1
        {
            get { return _CDOCIPVCODE1; }
            set { SetValue(ref _CDOCIPVCODE1, value, "CDOCIPVCODE1"); }
        }

        [Display(Name = "DDOCIPVDATE1")]
        public DateTime? DDOCIPVDATE1
        {
            get { return _DDOCIPVDATE1; }
            set { SetValue(ref _DDOCIPVDATE1, value, "DDOCIPVDATE1"); }
        }

        [Display(Name = "CGENDERCODE1")]
        public string CGENDERCODE1
        {
            get { return _CGENDERCODE1; }
            set { SetValue(ref _CGENDERCODE1, value, "CGENDERCODE1"); }
        }

        [Display(Name = "DCOMMENCEMENTDATE1")]
        public DateTime? DCOMMENCEMENTDATE1
        {
            get { return _DCOMMENCEMENTDATE1; }
            set { SetValue(ref _DCOMMENCEMENTDATE1, value, "DCOMMENCEMENTDATE1"); }
        }

        [Display(Name = "CNATIONALITYCODE1")]
        public string CNATIONALITYCODE1
        {
            get { return _CNATIONALITYCODE1; }
            set { SetValue(ref _CNATIONALITYCODE1, value, "CNATIONALITYCODE1"); }
        }

        /// <summary>
        /// Stored independently of the code property just above. Clearing or changing the code does
        /// not clear this text.
        /// </summary>
        [Display(Name = "CNATIONALITYOTHERS1")]
        public string CNATIONALITYOTHERS1
        {
            get { return _CNATIONALITYOTHERS1; }
            set { SetValue(ref _CNATIONALITYOTHERS1, value, "CNATIONALITYOTHERS1"); }
        }

        [Display(Name = "CCOMPANYCODE1")]
        public string CCOMPANYCODE1
        {
            get { return _CCOMPANYCODE1; }
            set { SetValue(ref _CCOMPANYCODE1, value, "CCOMPANYCODE1"); }
        }

        [Display(Name = "CCOMPANYOTHERS1")]
        public string CCOMPANYOTHERS1
        {
            get { return _CCOMPANYOTHERS1; }
            set { SetValue(ref _CCOMPANYOTHERS1, value, "CCOMPANYOTHERS1"); }
        }

        [Display(Name = "CRESDSTATUSCODE1")]
        public string CRESDSTATUSCODE1
        {
            get { return _CRESDSTATUSCODE1; }
            set { SetValue(ref _CRESDSTATUSCODE1, value, "CRESDSTATUSCODE1"); }
        }

        [Display(Name = "CNRIPROOFCODE1")]
        public string CNRIPROOFCODE1
        {
            get { return _CNRIPROOFCODE1; }
            set { SetValue(ref _CNRIPROOFCODE1, value, "CNRIPROOFCODE1"); }
        }

        /// <summary>
        /// Taking a long means a string value has to be parsed by the caller before assignment.
        /// Input with spaces or separators, such as "1234 5678 9012", fails a plain long.Parse and
        /// has to be cleaned first.
        /// </summary>
        [Display(Name = "NADHARUIDNUMBER1")]
        public long NADHARUIDNUMBER1
        {
            get { return _NADHARUIDNUMBER1; }
            set { SetValue(ref _NADHARUIDNUMBER1, value, "NADHARUIDNUMBER1"); }
        }

        /// <summary>
        /// Despite the name, this flag is a string, so single-character, multi-character, empty and
        /// null values are all stored as given.
        /// </summary>
        [Display(Name = "CADDRESSFLAG1")]
        public string CADDRESSFLAG1
        {
            get { return _CADDRESSFLAG1; }
            set { SetValue(ref _CADDRESSFLAG1, value, "CADDRESSFLAG1"); }
        }

        [Display(Name = "CAICODE1")]
        public string CAICODE1
        {
            get { return _CAICODE1; }
            set { SetValue(ref _CAICODE1, value, "CAICODE1"); }
        }

        [Display(Name = "COCCUPATIONCODE1")]
        public string COCCUPATIONCODE1
        {
            get { return _COCCUPATIONCODE1; }
            set { SetValue(ref _COCCUPATIONCODE1, value, "COCCUPATIONCODE1"); }
        }

        [Display(Name = "COCCUPATIONOTHERS1")]
        public string COCCUPATIONOTHERS1
        {
            get { return _COCCUPATIONOTHERS1; }
            set { SetValue(ref _COCCUPATIONOTHERS1, value, "COCCUPATIONOTHERS1"); }
        }

        [Display(Name = "CPEPSTATUSCODE1")]
        public string CPEPSTATUSCODE1
        {
            get { return _CPEPSTATUSCODE1; }
            set { SetValue(ref _CPEPSTATUSCODE1, value, "CPEPSTATUSCODE1"); }
        }

        [Display(Name = "CDOCSUBMISSIONCODE1")]
        public string CDOCSUBMISSIONCODE1
        {
            get { return _CDOCSUBMISSIONCODE1; }
            set { SetValue(ref _CDOCSUBMISSIONCODE1, value, "CDOCSUBMISSIONCODE1"); }
        }

        [Display(Name = "CMARITALSTATUSCODE1")]
        public string CMARITALSTATUSCODE1
        {
            get { return _CMARITALSTATUSCODE1; }
            set { SetValue(ref _CMARITALSTATUSCODE1, value, "CMARITALSTATUSCODE1"); }
        }

        /// <summary>
        /// An int property, so callers converting from a decimal must round or truncate first. For
        /// example, 2500000.60 must become 2500000 or 2500001 before it can be assigned.
        /// </summary>
        [Display(Name = "NNETWORTH1")]
        public int NNETWORTH1
        {
            get { return _NNETWORTH1; }
            set { SetValue(ref _NNETWORTH1, value, "NNETWORTH1"); }
        }

        /// <summary>
        /// Set separately from the amount above. Nothing ties the two together, so an amount can
        /// exist with a null date or the reverse.
        /// </summary>
        [Display(Name = "DNETWORTHDATE1")]
        public DateTime? DNETWORTHDATE1
        {
            get { return _DNETWORTHDATE1; }
            set { SetValue(ref _DNETWORTHDATE1, value, "DNETWORTHDATE1"); }
        }

        [Display(Name = "CPLACEOFINCORPORATEION1")]
        public string CPLACEOFINCORPORATEION1
        {
            get { return _CPLACEOFINCORPORATEION1; }
            set { SetValue(ref _CPLACEOFINCORPORATEION1, value, "CPLACEOFINCORPORATEION1"); }
        }

        [Display(Name = "CANYOTHERINFORMATION1")]
        public string CANYOTHERINFORMATION1
        {
            get { return _CANYOTHERINFORMATION1; }
            set { SetValue(ref _CANYOTHERINFORMATION1, value, "CANYOTHERINFORMATION1"); }
        }

        [Display(Name = "CREGISTRATIONNUMBER1")]
        public string CREGISTRATIONNUMBER1
        {
            get { return _CREGISTRATIONNUMBER1; }
            set { SetValue(ref _CREGISTRATIONNUMBER1, value, "CREGISTRATIONNUMBER1"); }
        }

        /// <summary>
        /// Stored like every other string, with no special handling. Assigning it neither clears
        /// nor alters any other member, so stale values in other members remain after it changes.
        /// </summary>
        [Display(Name = "CERRORCODE1")]
        public string CERRORCODE1
        {
            get { return _CERRORCODE1; }
            set { SetValue(ref _CERRORCODE1, value, "CERRORCODE1"); }
        }

        [Display(Name = "CEIDNUMBER1")]
        public string CEIDNUMBER1
        {
            get { return _CEIDNUMBER1; }
            set { SetValue(ref _CEIDNUMBER1, value, "CEIDNUMBER1"); }
        }

        [Display(Name = "CNAMEOFPERSONDOINGIPV1")]
        public string CNAMEOFPERSONDOINGIPV1
        {
            get { return _CNAMEOFPERSONDOINGIPV1; }
            set { SetValue(ref _CNAMEOFPERSONDOINGIPV1, value, "CNAMEOFPERSONDOINGIPV1"); }
        }

        [Display(Name = "CIPVPERSONDESIGNATION1")]
        public string CIPVPERSONDESIGNATION1
        {
            get { return _CIPVPERSONDESIGNATION1; }
            set { SetValue(ref _CIPVPERSONDESIGNATION1, value, "CIPVPERSONDESIGNATION1"); }
        }

        [Display(Name = "CORGPERSONIPV1")]
        public string CORGPERSONIPV1
        {
            get { return _CORGPERSONIPV1; }
            set { SetValue(ref _CORGPERSONIPV1, value, "CORGPERSONIPV1"); }
        }

        /// <summary>
        /// The first, middle and last name parts are stored separately from the combined name
        /// below. None of them is built from or split into the others here.
        /// </summary>
        [Display(Name = "CFNAMEASPERPAN1")]
        public string CFNAMEASPERPAN1
        {
            get { return _CFNAMEASPERPAN1; }
            set { SetValue(ref _CFNAMEASPERPAN1, value, "CFNAMEASPERPAN1"); }
        }

        [Display(Name = "CMNAMEASPERPAN1")]
        public string CMNAMEASPERPAN1
        {
            get { return _CMNAMEASPERPAN1; }
            set { SetValue(ref _CMNAMEASPERPAN1, value, "CMNAMEASPERPAN1"); }
        }

        [Display(Name = "CLNAMEASPERPAN1")]
        public string CLNAMEASPERPAN1
        {
            get { return _CLNAMEASPERPAN1; }
            set { SetValue(ref _CLNAMEASPERPAN1, value, "CLNAMEASPERPAN1"); }
        }

        /// <summary>
        /// A combined name that is independent of the three part properties above it. Setting this
        /// does not fill the parts, and setting the parts does not update this.
        /// </summary>
        [Display(Name = "CNAMEASPERPAN1")]
        public string CNAMEASPERPAN1
        {
            get { return _CNAMEASPERPAN1; }
            set { SetValue(ref _CNAMEASPERPAN1, value, "CNAMEASPERPAN1"); }
        }










        /// <summary>
        /// Slot-2 properties start here and use the same wrapper as slot 1. Each setter names its
        /// own slot-2 field and passes a name literal ending in 2. Copying a slot-1 property to
        /// make a new slot-2 one requires changing both the field and the literal, or the setter
        /// will write the slot-1 field.
        /// </summary>
        [Display(Name = "CUPDATECODE2")]
        public string CUPDATECODE2
        {
            get { return _CUPDATECODE2; }
            set { SetValue(ref _CUPDATECODE2, value, "CUPDATECODE2"); }
        }

        [Display(Name = "CPOSCODE2")]
        public string CPOSCODE2
        {
            get { return _CPOSCODE2; }
            set { SetValue(ref _CPOSCODE2, value, "CPOSCODE2"); }
        }

        [Display(Name = "CENTITYCODE2")]
        public string CENTITYCODE2
        {
            get { return _CENTITYCODE2; }
            set { SetValue(ref _CENTITYCODE2, value, "CENTITYCODE2"); }
        }

        [Display(Name = "CAPPLICATIONNUMBER2")]
        public string CAPPLICATIONNUMBER2
        {
            get { return _CAPPLICATIONNUMBER2; }
            set { SetValue(ref _CAPPLICATIONNUMBER2, value, "CAPPLICATIONNUMBER2"); }
        }

        /// <summary>
        /// The slot-2 nullable date, where null again stands for "not supplied".
        /// </summary>
        [Display(Name = "DAPPLICATIONDATE2")]
        public DateTime? DAPPLICATIONDATE2
        {
            get { return _DAPPLICATIONDATE2; }
            set { SetValue(ref _DAPPLICATIONDATE2, value, "DAPPLICATIONDATE2"); }
        }

        [Display(Name = "CPANCOPYENCLOSED2")]
        public string CPANCOPYENCLOSED2
        {
            get { return _CPANCOPYENCLOSED2; }
            set { SetValue(ref _CPANCOPYENCLOSED2, value, "CPANCOPYENCLOSED2"); }
        }

        [Display(Name = "CPANEXEMPTED2")]
        public string CPANEXEMPTED2
        {
            get { return _CPANEXEMPTED2; }
            set { SetValue(ref _CPANEXEMPTED2, value, "CPANEXEMPTED2"); }
        }

        [Display(Name = "CPANEXEMPTCODE2")]
        public string CPANEXEMPTCODE2
        {
            get { return _CPANEXEMPTCODE2; }
            set { SetValue(ref _CPANEXEMPTCODE2, value, "CPANEXEMPTCODE2"); }
        }

        [Display(Name = "CPANEXEMPTIDPROOF2")]
        public string CPANEXEMPTIDPROOF2
        {
            get { return _CPANEXEMPTIDPROOF2; }
            set { SetValue(ref _CPANEXEMPTIDPROOF2, value, "CPANEXEMPTIDPROOF2"); }
        }

        [Display(Name = "CDOCIPVCODE2")]
        public string CDOCIPVCODE2
        {
            get { return _CDOCIPVCODE2; }
            set { SetValue(ref _CDOCIPVCODE2, value, "CDOCIPVCODE2"); }
        }

        [Display(Name = "DDOCIPVDATE2")]
        public DateTime? DDOCIPVDATE2
        {
            get { return _DDOCIPVDATE2; }
            set { SetValue(ref _DDOCIPVDATE2, value, "DDOCIPVDATE2"); }
        }

        [Display(Name = "CGENDERCODE2")]
        public string CGENDERCODE2
        {
            get { return _CGENDERCODE2; }
            set { SetValue(ref _CGENDERCODE2, value, "CGENDERCODE2"); }
        }

        [Display(Name = "DCOMMENCEMENTDATE2")]
        public DateTime? DCOMMENCEMENTDATE2
        {
            get { return _DCOMMENCEMENTDATE2; }
            set { SetValue(ref _DCOMMENCEMENTDATE2, value, "DCOMMENCEMENTDATE2"); }
        }

        [Display(Name = "CNATIONALITYCODE2")]
        public string CNATIONALITYCODE2
        {
            get { return _CNATIONALITYCODE2; }
            set { SetValue(ref _CNATIONALITYCODE2, value, "CNATIONALITYCODE2"); }
        }

        [Display(Name = "CNATIONALITYOTHERS2")]
        public string CNATIONALITYOTHERS2
        {
            get { return _CNATIONALITYOTHERS2; }
            set { SetValue(ref _CNATIONALITYOTHERS2, value, "CNATIONALITYOTHERS2"); }
        }

        [Display(Name = "CCOMPANYCODE2")]
        public string CCOMPANYCODE2
        {
            get { return _CCOMPANYCODE2; }
            set { SetValue(ref _CCOMPANYCODE2, value, "CCOMPANYCODE2"); }
        }

        [Display(Name = "CCOMPANYOTHERS2")]
        public string CCOMPANYOTHERS2
        {
            get { return _CCOMPANYOTHERS2; }
            set { SetValue(ref _CCOMPANYOTHERS2, value, "CCOMPANYOTHERS2"); }
        }

        [Display(Name = "CRESDSTATUSCODE2")]
        public string CRESDSTATUSCODE2
        {
            get { return _CRESDSTATUSCODE2; }
            set { SetValue(ref _CRESDSTATUSCODE2, value, "CRESDSTATUSCODE2"); }
        }

        [Display(Name = "CNRIPROOFCODE2")]
        public string CNRIPROOFCODE2
        {
            get { return _CNRIPROOFCODE2; }
            set { SetValue(ref _CNRIPROOFCODE2, value, "CNRIPROOFCODE2"); }
        }

        /// <summary>
        /// The slot-2 long wrapper, which accepts the full long range with no length or sign check.
        /// Negative numbers and numbers with fewer than twelve digits are stored as given.
        /// </summary>
        [Display(Name = "NADHARUIDNUMBER2")]
        public long NADHARUIDNUMBER2
        {
            get { return _NADHARUIDNUMBER2; }
            set { SetValue(ref _NADHARUIDNUMBER2, value, "NADHARUIDNUMBER2"); }
        }

        [Display(Name = "CADDRESSFLAG2")]
        public string CADDRESSFLAG2
        {
            get { return _CADDRESSFLAG2; }
            set { SetValue(ref _CADDRESSFLAG2, value, "CADDRESSFLAG2"); }
        }

        [Display(Name = "CAICODE2")]
        public string CAICODE2
        {
            get { return _CAICODE2; }
            set { SetValue(ref _CAICODE2, value, "CAICODE2"); }
        }

        [Display(Name = "COCCUPATIONCODE2")]
        public string COCCUPATIONCODE2
        {
            get { return _COCCUPATIONCODE2; }
            set { SetValue(ref _COCCUPATIONCODE2, value, "COCCUPATIONCODE2"); }
        }

        [Display(Name = "COCCUPATIONOTHERS2")]
        public string COCCUPATIONOTHERS2
        {
            get { return _COCCUPATIONOTHERS2; }
            set { SetValue(ref _COCCUPATIONOTHERS2, value, "COCCUPATIONOTHERS2"); }
        }

        [Display(Name = "CPEPSTATUSCODE2")]
        public string CPEPSTATUSCODE2
        {
            get { return _CPEPSTATUSCODE2; }
            set { SetValue(ref _CPEPSTATUSCODE2, value, "CPEPSTATUSCODE2"); }
        }

        [Display(Name = "CDOCSUBMISSIONCODE2")]
        public string CDOCSUBMISSIONCODE2
        {
            get { return _CDOCSUBMISSIONCODE2; }
            set { SetValue(ref _CDOCSUBMISSIONCODE2, value, "CDOCSUBMISSIONCODE2"); }
        }

        [Display(Name = "CMARITALSTATUSCODE2")]
        public string CMARITALSTATUSCODE2
        {
            get { return _CMARITALSTATUSCODE2; }
            set { SetValue(ref _CMARITALSTATUSCODE2, value, "CMARITALSTATUSCODE2"); }
        }

        /// <summary>
        /// The slot-2 int amount, accepting negative values as readily as positive ones, since the
        /// setter applies no range check.
        /// </summary>
        [Display(Name = "NNETWORTH2")]
        public int NNETWORTH2
        {
            get { return _NNETWORTH2; }
            set { SetValue(ref _NNETWORTH2, value, "NNETWORTH2"); }
        }

        /// <summary>
        /// The slot-2 date sits beside the slot-2 amount, with the same independence as in slot 1.
        /// </summary>
        [Display(Name = "DNETWORTHDATE2")]
        public DateTime? DNETWORTHDATE2
        {
            get { return _DNETWORTHDATE2; }
            set { SetValue(ref _DNETWORTHDATE2, value, "DNETWORTHDATE2"); }
        }

        [Display(Name = "CPLACEOFINCORPORATEION2")]
        public string CPLACEOFINCORPORATEION2
        {
            get { return _CPLACEOFINCORPORATEION2; }
            set { SetValue(ref _CPLACEOFINCORPORATEION2, value, "CPLACEOFINCORPORATEION2"); }
        }

        [Display(Name = "CANYOTHERINFORMATION2")]
        public string CANYOTHERINFORMATION2
        {
            get { return _CANYOTHERINFORMATION2; }
            set { SetValue(ref _CANYOTHERINFORMATION2, value, "CANYOTHERINFORMATION2"); }
        }

        [Display(Name = "CREGISTRATIONNUMBER2")]
        public string CREGISTRATIONNUMBER2
        {
            get { return _CREGISTRATIONNUMBER2; }
            set { SetValue(ref _CREGISTRATIONNUMBER2, value, "CREGISTRATIONNUMBER2"); }
        }

        [Display(Name = "CERRORCODE2")]
        public string CERRORCODE2
        {
            get { return _CERRORCODE2; }
            set { SetValue(ref _CERRORCODE2, value, "CERRORCODE2"); }
        }

        [Display(Name = "CEIDNUMBER2")]
        public string CEIDNUMBER2
        {
            get { return _CEIDNUMBER2; }
            set { SetValue(ref _CEIDNUMBER2, value, "CEIDNUMBER2"); }
        }

        [Display(Name = "CNAMEOFPERSONDOINGIPV2")]
        public string CNAMEOFPERSONDOINGIPV2
        {
            get { return _CNAMEOFPERSONDOINGIPV2; }
            set { SetValue(ref _CNAMEOFPERSONDOINGIPV2, value, "CNAMEOFPERSONDOINGIPV2"); }
        }

        [Display(Name = "CIPVPERSONDESIGNATION2")]
        public string CIPVPERSONDESIGNATION2
        {
            get { return _CIPVPERSONDESIGNATION2; }
            set { SetValue(ref _CIPVPERSONDESIGNATION2, value, "CIPVPERSONDESIGNATION2"); }
        }

        [Display(Name = "CORGPERSONIPV2")]
        public string CORGPERSONIPV2
        {
            get { return _CORGPERSONIPV2; }
            set { SetValue(ref _CORGPERSONIPV2, value, "CORGPERSONIPV2"); }
        }

        [Display(Name = "CFNAMEASPERPAN2")]
        public string CFNAMEASPERPAN2
        {
            get { return _CFNAMEASPERPAN2; }
            set { SetValue(ref _CFNAMEASPERPAN2, value, "CFNAMEASPERPAN2"); }
        }

        [Display(Name = "CMNAMEASPERPAN2")]
        public string CMNAMEASPERPAN2
        {
            get { return _CMNAMEASPERPAN2; }
            set { SetValue(ref _CMNAMEASPERPAN2, value, "CMNAMEASPERPAN2"); }
        }

        [Display(Name = "CLNAMEASPERPAN2")]
        public string CLNAMEASPERPAN2
        {
            get { return _CLNAMEASPERPAN2; }
            set { SetValue(ref _CLNAMEASPERPAN2, value, "CLNAMEASPERPAN2"); }
        }

        /// <summary>
        /// Last slot-2 wrapper. The combined name is independent of the slot-2 part names above it.
        /// </summary>
        [Display(Name = "CNAMEASPERPAN2")]
        public string CNAMEASPERPAN2
        {
            get { return _CNAMEASPERPAN2; }
            set { SetValue(ref _CNAMEASPERPAN2, value, "CNAMEASPERPAN2"); }
        }


        /// <summary>
        /// Slot-3 wrappers begin with the same shape, each bound to a suffix-3 field and a suffix-3
        /// name literal.
        /// </summary>
        [Display(Name = "CUPDATECODE3")]
        public string CUPDATECODE3
        {
            get { return _CUPDATECODE3; }
            set { SetValue(ref _CUPDATECODE3, value, "CUPDATECODE3"); }
        }

        [Display(Name = "CPOSCODE3")]
        public string CPOSCODE3
        {
            get { return _CPOSCODE3; }
            set { SetValue(ref _CPOSCODE3, value, "CPOSCODE3"); }
        }

        [Display(Name = "CENTITYCODE3")]
        public string CENTITYCODE3
        {
            get { return _CENTITYCODE3; }
            set { SetValue(ref _CENTITYCODE3, value, "CENTITYCODE3"); }
        }

        [Display(Name = "CAPPLICATIONNUMBER3")]
        public string CAPPLICATIONNUMBER3
        {
            get { return _CAPPLICATIONNUMBER3; }
            set { SetValue(ref _CAPPLICATIONNUMBER3, value, "CAPPLICATIONNUMBER3"); }
        }

        /// <summary>
        /// The slot-3 nullable date behaves like its counterparts in the other slots.
        /// </summary>
        [Display(Name = "DAPPLICATIONDATE3")]
        public DateTime? DAPPLICATIONDATE3
        {
            get { return _DAPPLICATIONDATE3; }
            set { SetValue(ref _DAPPLICATIONDATE3, value, "DAPPLICATIONDATE3"); }
        }

        [Display(Name = "CPANCOPYENCLOSED3")]
        public string CPANCOPYENCLOSED3
        {
            get { return _CPANCOPYENCLOSED3; }
            set { SetValue(ref _CPANCOPYENCLOSED3, value, "CPANCOPYENCLOSED3"); }
        }

        [Display(Name = "CPANEXEMPTED3")]
        public string CPANEXEMPTED3
        {
            get { return _CPANEXEMPTED3; }
            set { SetValue(ref _CPANEXEMPTED3, value, "CPANEXEMPTED3"); }
        }

        [Display(Name = "CPANEXEMPTCODE3")]
        public string CPANEXEMPTCODE3
        {
            get { return _CPANEXEMPTCODE3; }
            set { SetValue(ref _CPANEXEMPTCODE3, value, "CPANEXEMPTCODE3"); }
        }

        [Display(Name = "CPANEXEMPTIDPROOF3")]
        public string CPANEXEMPTIDPROOF3
        {
            get { return _CPANEXEMPTIDPROOF3; }
            set { SetValue(ref _CPANEXEMPTIDPROOF3, value, "CPANEXEMPTIDPROOF3"); }
        }

        [Display(Name = "CDOCIPVCODE3")]
        public string CDOCIPVCODE3
        {
            get { return _CDOCIPVCODE3; }
            set { SetValue(ref _CDOCIPVCODE3, value, "CDOCIPVCODE3"); }
        }

        [Display(Name = "DDOCIPVDATE3")]
        public DateTime? DDOCIPVDATE3
        {
            get { return _DDOCIPVDATE3; }
            set { SetValue(ref _DDOCIPVDATE3, value, "DDOCIPVDATE3"); }
        }

        [Display(Name = "CGENDERCODE3")]
        public string CGENDERCODE3
        {
            get { return _CGENDERCODE3; }
            set { SetValue(ref _CGENDERCODE3, value, "CGENDERCODE3"); }
        }

        [Display(Name = "DCOMMENCEMENTDATE3")]
        public DateTime? DCOMMENCEMENTDATE3
        {
            get { return _DCOMMENCEMENTDATE3; }
            set { SetValue(ref _DCOMMENCEMENTDATE3, value, "DCOMMENCEMENTDATE3"); }
        }

        [Display(Name = "CNATIONALITYCODE3")]
        public string CNATIONALITYCODE3
        {
            get { return _CNATIONALITYCODE3; }
            set { SetValue(ref _CNATIONALITYCODE3, value, "CNATIONALITYCODE3"); }
        }

        [Display(Name = "CNATIONALITYOTHERS3")]
        public string CNATIONALITYOTHERS3
        {
            get { return _CNATIONALITYOTHERS3; }
            set { SetValue(ref _CNATIONALITYOTHERS3, value, "CNATIONALITYOTHERS3"); }
        }

        [Display(Name = "CCOMPANYCODE3")]
        public string CCOMPANYCODE3
        {
            get { return _CCOMPANYCODE3; }
            set { SetValue(ref _CCOMPANYCODE3, value, "CCOMPANYCODE3"); }
        }

        [Display(Name = "CCOMPANYOTHERS3")]
        public string CCOMPANYOTHERS3
        {
            get { return _CCOMPANYOTHERS3; }
            set { SetValue(ref _CCOMPANYOTHERS3, value, "CCOMPANYOTHERS3"); }
        }

        [Display(Name = "CRESDSTATUSCODE3")]
        public string CRESDSTATUSCODE3
        {
            get { return _CRESDSTATUSCODE3; }
            set { SetValue(ref _CRESDSTATUSCODE3, value, "CRESDSTATUSCODE3"); }
        }

        [Display(Name = "CNRIPROOFCODE3")]
        public string CNRIPROOFCODE3
        {
            get { return _CNRIPROOFCODE3; }
            set { SetValue(ref _CNRIPROOFCODE3, value, "CNRIPROOFCODE3"); }
        }

        /// <summary>
        /// The slot-3 long wrapper with the same range as in the other two slots. A value read back
        /// shows no leading zeros.
        /// </summary>
        [Display(Name = "NADHARUIDNUMBER3")]
        public long NADHARUIDNUMBER3
        {
            get { return _NADHARUIDNUMBER3; }
            set { SetValue(ref _NADHARUIDNUMBER3, value, "NADHARUIDNUMBER3"); }
        }

        [Display(Name = "CADDRESSFLAG3")]
        public string CADDRESSFLAG3
        {
            get { return _CADDRESSFLAG3; }
            set { SetValue(ref _CADDRESSFLAG3, value, "CADDRESSFLAG3"); }
        }

        [Display(Name = "CAICODE3")]
        public string CAICODE3
        {
            get { return _CAICODE3; }
            set { SetValue(ref _CAICODE3, value, "CAICODE3"); }
        }

        [Display(Name = "COCCUPATIONCODE3")]
        public string COCCUPATIONCODE3
        {
            get { return _COCCUPATIONCODE3; }
            set { SetValue(ref _COCCUPATIONCODE3, value, "COCCUPATIONCODE3"); }
        }

        [Display(Name = "COCCUPATIONOTHERS3")]
        public string COCCUPATIONOTHERS3
        {
            get { return _COCCUPATIONOTHERS3; }
            set { SetValue(ref _COCCUPATIONOTHERS3, value, "COCCUPATIONOTHERS3"); }
        }

        [Display(Name = "CPEPSTATUSCODE3")]
        public string CPEPSTATUSCODE3
        {
            get { return _CPEPSTATUSCODE3; }
            set { SetValue(ref _CPEPSTATUSCODE3, value, "CPEPSTATUSCODE3"); }
        }

        [Display(Name = "CDOCSUBMISSIONCODE3")]
        public string CDOCSUBMISSIONCODE3
        {
            get { return _CDOCSUBMISSIONCODE3; }
            set { SetValue(ref _CDOCSUBMISSIONCODE3, value, "CDOCSUBMISSIONCODE3"); }
        }

        [Display(Name = "CMARITALSTATUSCODE3")]
        public string CMARITALSTATUSCODE3
        {
            get { return _CMARITALSTATUSCODE3; }
            set { SetValue(ref _CMARITALSTATUSCODE3, value, "CMARITALSTATUSCODE3"); }
        }

        /// <summary>
        /// The slot-3 int amount. The largest assignable value is 2,147,483,647, as in slots 1 and
        /// 2.
        /// </summary>
        [Display(Name = "NNETWORTH3")]
        public int NNETWORTH3
        {
            get { return _NNETWORTH3; }
            set { SetValue(ref _NNETWORTH3, value, "NNETWORTH3"); }
        }

        [Display(Name = "DNETWORTHDATE3")]
        public DateTime? DNETWORTHDATE3
        {
            get { return _DNETWORTHDATE3; }
            set { SetValue(ref _DNETWORTHDATE3, value, "DNETWORTHDATE3"); }
        }

        [Display(Name = "CPLACEOFINCORPORATEION3")]
        public string CPLACEOFINCORPORATEION3
        {
            get { return _CPLACEOFINCORPORATEION3; }
            set { SetValue(ref _CPLACEOFINCORPORATEION3, value, "CPLACEOFINCORPORATEION3"); }
        }

        [Display(Name = "CANYOTHERINFORMATION3")]
        public string CANYOTHERINFORMATION3
        {
            get { return _CANYOTHERINFORMATION3; }
            set { SetValue(ref _CANYOTHERINFORMATION3, value, "CANYOTHERINFORMATION3"); }
        }

        [Display(Name = "CREGISTRATIONNUMBER3")]
        public string CREGISTRATIONNUMBER3
        {
            get { return _CREGISTRATIONNUMBER3; }
            set { SetValue(ref _CREGISTRATIONNUMBER3, value, "CREGISTRATIONNUMBER3"); }
        }

        [Display(Name = "CERRORCODE3")]
        public string CERRORCODE3
        {
            get { return _CERRORCODE3; }
            set { SetValue(ref _CERRORCODE3, value, "CERRORCODE3"); }
        }

        [Display(Name = "CEIDNUMBER3")]
        public string CEIDNUMBER3
        {
            get { return _CEIDNUMBER3; }
            set { SetValue(ref _CEIDNUMBER3, value, "CEIDNUMBER3"); }
        }

        [Display(Name = "CNAMEOFPERSONDOINGIPV3")]
        public string CNAMEOFPERSONDOINGIPV3
        {
            get { return _CNAMEOFPERSONDOINGIPV3; }
            set { SetValue(ref _CNAMEOFPERSONDOINGIPV3, value, "CNAMEOFPERSONDOINGIPV3"); }
        }

        [Display(Name = "CIPVPERSONDESIGNATION3")]
        public string CIPVPERSONDESIGNATION3
        {
            get { return _CIPVPERSONDESIGNATION3; }
            set { SetValue(ref _CIPVPERSONDESIGNATION3, value, "CIPVPERSONDESIGNATION3"); }
        }

        [Display(Name = "CORGPERSONIPV3")]
        public string CORGPERSONIPV3
        {
            get { return _CORGPERSONIPV3; }
            set { SetValue(ref _CORGPERSONIPV3, value, "CORGPERSONIPV3"); }
        }

        [Display(Name = "CFNAMEASPERPAN3")]
        public string CFNAMEASPERPAN3
        {
            get { return _CFNAMEASPERPAN3; }
            set { SetValue(ref _CFNAMEASPERPAN3, value, "CFNAMEASPERPAN3"); }
        }

        [Display(Name = "CMNAMEASPERPAN3")]
        public string CMNAMEASPERPAN3
        {
            get { return _CMNAMEASPERPAN3; }
            set { SetValue(ref _CMNAMEASPERPAN3, value, "CMNAMEASPERPAN3"); }
        }

        [Display(Name = "CLNAMEASPERPAN3")]
        public string CLNAMEASPERPAN3
        {
            get { return _CLNAMEASPERPAN3; }
            set { SetValue(ref _CLNAMEASPERPAN3, value, "CLNAMEASPERPAN3"); }
        }

        /// <summary>
        /// Closes the slot-3 group. The combined name here has no tie to the slot-3 name parts,
        /// matching slots 1 and 2.
        /// </summary>
        [Display(Name = "CNAMEASPERPAN3")]
        public string CNAMEASPERPAN3
        {
            get { return _CNAMEASPERPAN3; }
            set { SetValue(ref _CNAMEASPERPAN3, value, "CNAMEASPERPAN3"); }
        }






        /// <summary>
        /// COR wrappers for slot 1 begin here. They use the same getter and setter pattern as the
        /// groups above.
        /// </summary>
        [Display(Name = "CCORSTATECODE1")]
        public string CCORSTATECODE1
        {
            get { return _CCORSTATECODE1; }
            set { SetValue(ref _CCORSTATECODE1, value, "CCORSTATECODE1"); }
        }

        [Display(Name = "CCORCOUNTRYCODE1")]
        public string CCORCOUNTRYCODE1
        {
            get { return _CCORCOUNTRYCODE1; }
            set { SetValue(ref _CCORCOUNTRYCODE1, value, "CCORCOUNTRYCODE1"); }
        }

        /// <summary>
        /// Because this is an int, a caller holding a text code such as "+44" must strip the sign
        /// and parse it before assigning. What reads back is the bare number 44.
        /// </summary>
        [Display(Name = "NCORISDNUMBER1")]
        public int NCORISDNUMBER1
        {
            get { return _NCORISDNUMBER1; }
            set { SetValue(ref _NCORISDNUMBER1, value, "NCORISDNUMBER1"); }
        }

        [Display(Name = "NCORSTDNUMBER1")]
        public int NCORSTDNUMBER1
        {
            get { return _NCORSTDNUMBER1; }
            set { SetValue(ref _NCORSTDNUMBER1, value, "NCORSTDNUMBER1"); }
        }

        [Display(Name = "NCOROFFTELNUMBER1")]
        public int NCOROFFTELNUMBER1
        {
            get { return _NCOROFFTELNUMBER1; }
            set { SetValue(ref _NCOROFFTELNUMBER1, value, "NCOROFFTELNUMBER1"); }
        }

        [Display(Name = "NCORRESTELNUMBER1")]
        public int NCORRESTELNUMBER1
        {
            get { return _NCORRESTELNUMBER1; }
            set { SetValue(ref _NCORRESTELNUMBER1, value, "NCORRESTELNUMBER1"); }
        }

        /// <summary>
        /// A long, so mobile values wider than the int range are stored here without overflow. The
        /// value 0 is what an unset number reads as.
        /// </summary>
        [Display(Name = "NCORMOBILENUMBER1")]
        public long NCORMOBILENUMBER1
        {
            get { return _NCORMOBILENUMBER1; }
            set { SetValue(ref _NCORMOBILENUMBER1, value, "NCORMOBILENUMBER1"); }
        }

        /// <summary>
        /// An int like the other landline-style parts. A ten-digit fax value above 2,147,483,647
        /// cannot be assigned without a cast.
        /// </summary>
        [Display(Name = "NCORFAXNUMBER1")]
        public int NCORFAXNUMBER1
        {
            get { return _NCORFAXNUMBER1; }
            set { SetValue(ref _NCORFAXNUMBER1, value, "NCORFAXNUMBER1"); }
        }

        [Display(Name = "CCORADDRESSPROOFCODE1")]
        public string CCORADDRESSPROOFCODE1
        {
            get { return _CCORADDRESSPROOFCODE1; }
            set { SetValue(ref _CCORADDRESSPROOFCODE1, value, "CCORADDRESSPROOFCODE1"); }
        }

        [Display(Name = "CCORADDRESSPROOFREFID1")]
        public string CCORADDRESSPROOFREFID1
        {
            get { return _CCORADDRESSPROOFREFID1; }
            set { SetValue(ref _CCORADDRESSPROOFREFID1, value, "CCORADDRESSPROOFREFID1"); }
        }

        /// <summary>
        /// The slot-1 COR proof date. It is nullable and set independently of the proof code and
        /// reference just above.
        /// </summary>
        [Display(Name = "DCORADDRESSPROOFDATE1")]
        public DateTime? DCORADDRESSPROOFDATE1
        {
            get { return _DCORADDRESSPROOFDATE1; }
            set { SetValue(ref _DCORADDRESSPROOFDATE1, value, "DCORADDRESSPROOFDATE1"); }
        }

        [Display(Name = "CCORSTATECODE2")]
        public string CPLACEOFBIRTH1
        {
            get { return _CPLACEOFBIRTH1; }
            set { SetValue(ref _CPLACEOFBIRTH1, value, "CPLACEOFBIRTH1"); }
        }

        public string CCORSTATECODE2
        {
            get { return _CCORSTATECODE2; }
            set { SetValue(ref _CCORSTATECODE2, value, "CCORSTATECODE2"); }
        }

        /// <summary>
        /// COR wrappers for slot 2 continue with country, then the numeric parts in the same order
        /// as slot 1.
        /// </summary>
        [Display(Name = "CCORCOUNTRYCODE2")]
        public string CCORCOUNTRYCODE2
        {
            get { return _CCORCOUNTRYCODE2; }
            set { SetValue(ref _CCORCOUNTRYCODE2, value, "CCORCOUNTRYCODE2"); }
        }

        [Display(Name = "NCORISDNUMBER2")]
        public int NCORISDNUMBER2
        {
            get { return _NCORISDNUMBER2; }
            set { SetValue(ref _NCORISDNUMBER2, value, "NCORISDNUMBER2"); }
        }

        [Display(Name = "NCORSTDNUMBER2")]
        public int NCORSTDNUMBER2
        {
            get { return _NCORSTDNUMBER2; }
            set { SetValue(ref _NCORSTDNUMBER2, value, "NCORSTDNUMBER2"); }
        }

        [Display(Name = "NCOROFFTELNUMBER2")]
        public int NCOROFFTELNUMBER2
        {
            get { return _NCOROFFTELNUMBER2; }
            set { SetValue(ref _NCOROFFTELNUMBER2, value, "NCOROFFTELNUMBER2"); }
        }

        [Display(Name = "NCORRESTELNUMBER2")]
        public int NCORRESTELNUMBER2
        {
            get { return _NCORRESTELNUMBER2; }
            set { SetValue(ref _NCORRESTELNUMBER2, value, "NCORRESTELNUMBER2"); }
        }

        /// <summary>
        /// The slot-2 mobile long, sharing the slot-1 range and zero default.
        /// </summary>
        [Display(Name = "NCORMOBILENUMBER2")]
        public long NCORMOBILENUMBER2
        {
            get { return _NCORMOBILENUMBER2; }
            set { SetValue(ref _NCORMOBILENUMBER2, value, "NCORMOBILENUMBER2"); }
        }

        [Display(Name = "NCORFAXNUMBER2")]
        public int NCORFAXNUMBER2
        {
            get { return _NCORFAXNUMBER2; }
            set { SetValue(ref _NCORFAXNUMBER2, value, "NCORFAXNUMBER2"); }
        }

        [Display(Name = "CCORADDRESSPROOFCODE2")]
        public string CCORADDRESSPROOFCODE2
        {
            get { return _CCORADDRESSPROOFCODE2; }
            set { SetValue(ref _CCORADDRESSPROOFCODE2, value, "CCORADDRESSPROOFCODE2"); }
        }

        [Display(Name = "CCORADDRESSPROOFREFID2")]
        public string CCORADDRESSPROOFREFID2
        {
            get { return _CCORADDRESSPROOFREFID2; }
            set { SetValue(ref _CCORADDRESSPROOFREFID2, value, "CCORADDRESSPROOFREFID2"); }
        }

        /// <summary>
        /// The slot-2 COR proof date, which is null until assigned.
        /// </summary>
        [Display(Name = "DCORADDRESSPROOFDATE2")]
        public DateTime? DCORADDRESSPROOFDATE2
        {
            get { return _DCORADDRESSPROOFDATE2; }
            set { SetValue(ref _DCORADDRESSPROOFDATE2, value, "DCORADDRESSPROOFDATE2"); }
        }

        public string CPLACEOFBIRTH2
        {
            get { return _CPLACEOFBIRTH2; }
            set { SetValue(ref _CPLACEOFBIRTH2, value, "CPLACEOFBIRTH2"); }
        }




        /// <summary>
        /// COR wrappers for slot 3 start here and mirror the slot-1 and slot-2 COR properties.
        /// </summary>
        [Display(Name = "CCORSTATECODE3")]
        public string CCORSTATECODE3
        {
            get { return _CCORSTATECODE3; }
            set { SetValue(ref _CCORSTATECODE3, value, "CCORSTATECODE3"); }
        }

        [Display(Name = "CCORCOUNTRYCODE3")]
        public string CCORCOUNTRYCODE3
        {
            get { return _CCORCOUNTRYCODE3; }
            set { SetValue(ref _CCORCOUNTRYCODE3, value, "CCORCOUNTRYCODE3"); }
        }

        [Display(Name = "NCORISDNUMBER3")]
        public int NCORISDNUMBER3
        {
            get { return _NCORISDNUMBER3; }
            set { SetValue(ref _NCORISDNUMBER3, value, "NCORISDNUMBER3"); }
        }

        [Display(Name = "NCORSTDNUMBER3")]
        public int NCORSTDNUMBER3
        {
            get { return _NCORSTDNUMBER3; }
            set { SetValue(ref _NCORSTDNUMBER3, value, "NCORSTDNUMBER3"); }
        }

        [Display(Name = "NCOROFFTELNUMBER3")]
        public int NCOROFFTELNUMBER3
        {
            get { return _NCOROFFTELNUMBER3; }
            set { SetValue(ref _NCOROFFTELNUMBER3, value, "NCOROFFTELNUMBER3"); }
        }

        [Display(Name = "NCORRESTELNUMBER3")]
        public int NCORRESTELNUMBER3
        {
            get { return _NCORRESTELNUMBER3; }
            set { SetValue(ref _NCORRESTELNUMBER3, value, "NCORRESTELNUMBER3"); }
        }

        /// <summary>
        /// The slot-3 mobile long. The int fields around it keep the narrower range.
        /// </summary>
        [Display(Name = "NCORMOBILENUMBER3")]
        public long NCORMOBILENUMBER3
        {
            get { return _NCORMOBILENUMBER3; }
            set { SetValue(ref _NCORMOBILENUMBER3, value, "NCORMOBILENUMBER3"); }
        }

        [Display(Name = "NCORFAXNUMBER3")]
        public int NCORFAXNUMBER3
        {
            get { return _NCORFAXNUMBER3; }
            set { SetValue(ref _NCORFAXNUMBER3, value, "NCORFAXNUMBER3"); }
        }

        [Display(Name = "CCORADDRESSPROOFCODE3")]
        public string CCORADDRESSPROOFCODE3
        {
            get { return _CCORADDRESSPROOFCODE3; }
            set { SetValue(ref _CCORADDRESSPROOFCODE3, value, "CCORADDRESSPROOFCODE3"); }
        }

        [Display(Name = "CCORADDRESSPROOFREFID3")]
        public string CCORADDRESSPROOFREFID3
        {
            get { return _CCORADDRESSPROOFREFID3; }
            set { SetValue(ref _CCORADDRESSPROOFREFID3, value, "CCORADDRESSPROOFREFID3"); }
        }

        /// <summary>
        /// The slot-3 COR proof date. Clearing it with null does not affect the proof code or
        /// reference.
        /// </summary>
        [Display(Name = "DCORADDRESSPROOFDATE3")]
        public DateTime? DCORADDRESSPROOFDATE3
        {
            get { return _DCORADDRESSPROOFDATE3; }
            set { SetValue(ref _DCORADDRESSPROOFDATE3, value, "DCORADDRESSPROOFDATE3"); }
        }

        public string CPLACEOFBIRTH3
        {
            get { return _CPLACEOFBIRTH3; }
            set { SetValue(ref _CPLACEOFBIRTH3, value, "CPLACEOFBIRTH3"); }
        }


        /// <summary>
        /// PFR wrappers for slot 1. Only strings and a date appear, because the PFR group has no
        /// numeric members.
        /// </summary>
        [Display(Name = "CPFRSTATECODE1")]
        public string CPFRSTATECODE1
        {
            get { return _CPFRSTATECODE1; }
            set { SetValue(ref _CPFRSTATECODE1, value, "CPFRSTATECODE1"); }
        }

        [Display(Name = "CPFRCOUNTRYCODE1")]
        public string CPFRCOUNTRYCODE1
        {
            get { return _CPFRCOUNTRYCODE1; }
            set { SetValue(ref _CPFRCOUNTRYCODE1, value, "CPFRCOUNTRYCODE1"); }
        }

        [Display(Name = "CPFRADDRESSPROOFCODE1")]
        public string CPFRADDRESSPROOFCODE1
        {
            get { return _CPFRADDRESSPROOFCODE1; }
            set { SetValue(ref _CPFRADDRESSPROOFCODE1, value, "CPFRADDRESSPROOFCODE1"); }
        }

        [Display(Name = "CPFRADDRESSPROOFREFID1")]
        public string CPFRADDRESSPROOFREFID1
        {
            get { return _CPFRADDRESSPROOFREFID1; }
            set { SetValue(ref _CPFRADDRESSPROOFREFID1, value, "CPFRADDRESSPROOFREFID1"); }
        }

        /// <summary>
        /// The slot-1 PFR proof date, held separately from the COR proof date of the same slot.
        /// Setting one leaves the other untouched.
        /// </summary>
        [Display(Name = "DPFRADDRESSPROOFDATE1")]
        public DateTime? DPFRADDRESSPROOFDATE1
        {
            get { return _DPFRADDRESSPROOFDATE1; }
            set { SetValue(ref _DPFRADDRESSPROOFDATE1, value, "DPFRADDRESSPROOFDATE1"); }
        }




        /// <summary>
        /// PFR wrappers for slot 2 follow the slot-1 PFR order.
        /// </summary>
        [Display(Name = "CPFRSTATECODE2")]
        public string CPFRSTATECODE2
        {
            get { return _CPFRSTATECODE2; }
            set { SetValue(ref _CPFRSTATECODE2, value, "CPFRSTATECODE2"); }
        }

        [Display(Name = "CPFRCOUNTRYCODE2")]
        public string CPFRCOUNTRYCODE2
        {
            get { return _CPFRCOUNTRYCODE2; }
            set { SetValue(ref _CPFRCOUNTRYCODE2, value, "CPFRCOUNTRYCODE2"); }
        }

        [Display(Name = "CPFRADDRESSPROOFCODE2")]
        public string CPFRADDRESSPROOFCODE2
        {
            get { return _CPFRADDRESSPROOFCODE2; }
            set { SetValue(ref _CPFRADDRESSPROOFCODE2, value, "CPFRADDRESSPROOFCODE2"); }
        }

        [Display(Name = "CPFRADDRESSPROOFREFID2")]
        public string CPFRADDRESSPROOFREFID2
        {
            get { return _CPFRADDRESSPROOFREFID2; }
            set { SetValue(ref _CPFRADDRESSPROOFREFID2, value, "CPFRADDRESSPROOFREFID2"); }
        }

        /// <summary>
        /// The slot-2 PFR proof date, which reads null until set.
        /// </summary>
        [Display(Name = "DPFRADDRESSPROOFDATE2")]
        public DateTime? DPFRADDRESSPROOFDATE2
        {
            get { return _DPFRADDRESSPROOFDATE2; }
            set { SetValue(ref _DPFRADDRESSPROOFDATE2, value, "DPFRADDRESSPROOFDATE2"); }
        }



        /// <summary>
        /// PFR wrappers for slot 3 complete the three-slot layout.
        /// </summary>
        [Display(Name = "CPFRSTATECODE3")]
        public string CPFRSTATECODE3
        {
            get { return _CPFRSTATECODE3; }
            set { SetValue(ref _CPFRSTATECODE3, value, "CPFRSTATECODE3"); }
        }

        [Display(Name = "CPFRCOUNTRYCODE3")]
        public string CPFRCOUNTRYCODE3
        {
            get { return _CPFRCOUNTRYCODE3; }
            set { SetValue(ref _CPFRCOUNTRYCODE3, value, "CPFRCOUNTRYCODE3"); }
        }

        [Display(Name = "CPFRADDRESSPROOFCODE3")]
        public string CPFRADDRESSPROOFCODE3
        {
            get { return _CPFRADDRESSPROOFCODE3; }
            set { SetValue(ref _CPFRADDRESSPROOFCODE3, value, "CPFRADDRESSPROOFCODE3"); }
        }

        [Display(Name = "CPFRADDRESSPROOFREFID3")]
        public string CPFRADDRESSPROOFREFID3
        {
            get { return _CPFRADDRESSPROOFREFID3; }
            set { SetValue(ref _CPFRADDRESSPROOFREFID3, value, "CPFRADDRESSPROOFREFID3"); }
        }

        /// <summary>
        /// The slot-3 PFR proof date, nullable like every date member in the class.
        /// </summary>
        [Display(Name = "DPFRADDRESSPROOFDATE3")]
        public DateTime? DPFRADDRESSPROOFDATE3
        {
            get { return _DPFRADDRESSPROOFDATE3; }
            set { SetValue(ref _DPFRADDRESSPROOFDATE3, value, "DPFRADDRESSPROOFDATE3"); }
        }

        /// <summary>
        /// One of the two unsuffixed CKYC properties. It wraps its field with the same SetValue
        /// call, and a single value serves the whole instance rather than one per slot.
        /// </summary>
        [Display(Name = "CHOLDERTYPECODECKYC")]
        public string CHOLDERTYPECODECKYC
        {
            get { return _CHOLDERTYPECODECKYC; }
            set { SetValue(ref _CHOLDERTYPECODECKYC, value, "CHOLDERTYPECODECKYC"); }
        }

        /// <summary>
        /// The last property in the class. Like the one before it, it stores any string, including
        /// null or empty, with no check against a list of allowed categories.
        /// </summary>
        [Display(Name = "CRISKCATEGORYCKYC")]
        public string CRISKCATEGORYCKYC
        {
            get { return _CRISKCATEGORYCKYC; }
            set { SetValue(ref _CRISKCATEGORYCKYC, value, "CRISKCATEGORYCKYC"); }
        }




    }
}
