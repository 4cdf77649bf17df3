/*
 * Holds the guardian details attached to a client's nominee: the same firm number and client id
 * keys, the guardian's name parts and postal address, and the nominee number, relation and share
 * percentage. The shape mirrors ClientNomineeSC but leaves out the nominee's contact, identity,
 * minor and date fields. NFIRMNUMBER, CCLIENTBOID, NNOMINEENO, NRELATIONCODE, CRELATIONSHIP,
 * CRESIDUALDESC and NSHAREPERCENT have the same names and types in both classes. Each setter
 * passes its field by reference, the value and the property name to the inherited SetValue.
 * Nothing is validated, so strings may be null and numbers read zero until set.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters.Client
{
    public class ClientGRNomineeSC : ModelBase<ClientGRNomineeSC>
    {
        private int _NFIRMNUMBER;
        [Display(Name = "Firmnumber", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            // The string passed to SetValue must match the property name, so renaming the property
            // means changing this literal too.
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }


        private string _CCLIENTBOID;
        [Display(Name = "CCLIENTBOID", AutoGenerateField = false)]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        private string _CNMGUARDIANFIRSTNAME;
        /// <summary>
        /// Only the three name parts carry the GrNominee label prefix; the address, city, state,
        /// country and pin labels are the same text used for the nominee.
        /// </summary>
        [Display(Name = "GrNominee Name")]
        public string CNMGUARDIANFIRSTNAME
        {
            get { return _CNMGUARDIANFIRSTNAME; }
            set { SetValue(ref _CNMGUARDIANFIRSTNAME, value, "CNMGUARDIANFIRSTNAME"); }
        }

        private string _CNMGUARDIANMIDDLENAME;
        [Display(Name = "GrNominee Middle Name")]
        public string CNMGUARDIANMIDDLENAME
        {
            get { return _CNMGUARDIANMIDDLENAME; }
            set { SetValue(ref _CNMGUARDIANMIDDLENAME, value, "CNMGUARDIANMIDDLENAME"); }
        }

        private string _CNMGUARDIANLASTNAME;
        [Display(Name = "GrNominee Last Name")]
        public string CNMGUARDIANLASTNAME
        {
            get { return _CNMGUARDIANLASTNAME; }
            set { SetValue(ref _CNMGUARDIANLASTNAME, value, "CNMGUARDIANLASTNAME"); }
        }

        private string _CNMGUARDIANADDRESS1;
        [Display(Name = "Address 1")]
        public string CNMGUARDIANADDRESS1
        {
            get { return _CNMGUARDIANADDRESS1; }
            set { SetValue(ref _CNMGUARDIANADDRESS1, value, "CNMGUARDIANADDRESS1"); }
        }

        private string _CNMGUARDIANADDRESS2;
        [Display(Name = "Address 2")]
        public string CNMGUARDIANADDRESS2
        {
            get { return _CNMGUARDIANADDRESS2; }
            set { SetValue(ref _CNMGUARDIANADDRESS2, value, "CNMGUARDIANADDRESS2"); }
        }

        private string _CNMGUARDIANADDRESS3;
        [Display(Name = "Address 3")]
        public string CNMGUARDIANADDRESS3
        {
            get { return _CNMGUARDIANADDRESS3; }
            set { SetValue(ref _CNMGUARDIANADDRESS3, value, "CNMGUARDIANADDRESS3"); }
        }

        private string _CNMGUARDIANCITY;
        [Display(Name = "City")]
        public string CNMGUARDIANCITY
        {
            get { return _CNMGUARDIANCITY; }
            set { SetValue(ref _CNMGUARDIANCITY, value, "CNMGUARDIANCITY"); }
        }

        private string _CNMGUARDIANSTATE;
        [Display(Name = "State")]
        public string CNMGUARDIANSTATE
        {
            get { return _CNMGUARDIANSTATE; }
            set { SetValue(ref _CNMGUARDIANSTATE, value, "CNMGUARDIANSTATE"); }
        }

        private string _CNMGUARDIANCOUNTRY;
        [Display(Name = "Country")]
        public string CNMGUARDIANCOUNTRY
        {
            get { return _CNMGUARDIANCOUNTRY; }
            set { SetValue(ref _CNMGUARDIANCOUNTRY, value, "CNMGUARDIANCOUNTRY"); }
        }

        /// <summary>
        /// Kept as a string, so leading zeros survive and no numeric parsing happens.
        /// </summary>
        private string _CNMGUARDIANPIN;
        [Display(Name = "Pin")]
        public string CNMGUARDIANPIN
        {
            get { return _CNMGUARDIANPIN; }
            set { SetValue(ref _CNMGUARDIANPIN, value, "CNMGUARDIANPIN"); }
        }

        private int _NNOMINEENO;
        /// <summary>
        /// Keeps the nominee number under its nominee-side name and type rather than a
        /// guardian-specific one.
        /// </summary>
        [Display(Name = "Holder No")]
        public int NNOMINEENO
        {
            get { return _NNOMINEENO; }
            set { SetValue(ref _NNOMINEENO, value, "NNOMINEENO"); }
        }

        /// <summary>
        /// The numeric code and the relationship text are set independently, and nothing here keeps
        /// them in step.
        /// </summary>
        private int _NRELATIONCODE;
        [Display(Name = "Relation Code")]
        public int NRELATIONCODE
        {
            get { return _NRELATIONCODE; }
            set { SetValue(ref _NRELATIONCODE, value, "NRELATIONCODE"); }
        }

        private string _CRELATIONSHIP;
        [Display(Name = "Relation Desc")]
        public string CRELATIONSHIP
        {
            get { return _CRELATIONSHIP; }
            set { SetValue(ref _CRELATIONSHIP, value, "CRELATIONSHIP"); }
        }

        private string _CRESIDUALDESC;
        [Display(Name = "Res. status")]
        public string CRESIDUALDESC
        {
            get { return _CRESIDUALDESC; }
            set { SetValue(ref _CRESIDUALDESC, value, "CRESIDUALDESC"); }
        }

        private int _NSHAREPERCENT;
        /// <summary>
        /// A whole-number percentage with no range check, so values outside 0 to 100 are accepted
        /// as given.
        /// </summary>
        [Display(Name = "Share percent")]
        public int NSHAREPERCENT
        {
            get { return _NSHAREPERCENT; }
            set { SetValue(ref _NSHAREPERCENT, value, "NSHAREPERCENT"); }
        }

        

        
    }
}
