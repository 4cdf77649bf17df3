/*
 * Holds one nominee of a client account as bindable properties: the identifying keys, name parts,
 * postal address, contact and identity strings, minor status, relation and share percentage. Every
 * setter passes three things to SetValue, inherited from ModelBase: its backing field by
 * reference, the new value and the property's own name. Callers only need to assign properties. No
 * property checks or converts its input, so string fields accept null or empty and numeric fields
 * read zero until set. The Display attributes supply the labels that generated forms and grids
 * show.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// ModelBase is closed over this class itself, the same pattern the guardian and branch classes
    /// use.
    /// </summary>
    public class ClientNomineeSC : ModelBase<ClientNomineeSC>
    {
        private int _NFIRMNUMBER;
        [Display(Name = "Firmnumber", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            // The literal name handed to SetValue must stay equal to the property name, so a
            // rename has to change both the property and this string.
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }


        private string _CCLIENTBOID;
        [Display(Name = "CCLIENTBOID", AutoGenerateField = false)]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        private long _NREGNO;
        /// <summary>
        /// Typed long, unlike the int firm and nominee numbers, so registration numbers beyond the
        /// int range still fit.
        /// </summary>
        [Display(Name="Reg No")]
        public long NREGNO
        {
            get { return _NREGNO; }
            set { SetValue(ref _NREGNO, value, "NREGNO"); }
        }

        private string _CNOMINEENAME;
        [Display(Name = "Nominee Name")]
        public string CNOMINEENAME
        {
            get { return _CNOMINEENAME; }
            set { SetValue(ref _CNOMINEENAME, value, "CNOMINEENAME"); }
        }

        private string _CNOMINEEMIDDLENAME;
        [Display(Name = "Nominee Middle Name")]
        public string CNOMINEEMIDDLENAME
        {
            get { return _CNOMINEEMIDDLENAME; }
            set { SetValue(ref _CNOMINEEMIDDLENAME, value, "CNOMINEEMIDDLENAME"); }
        }

        private string _CNOMINEELASTNAME;
        [Display(Name = "Nominee Last Name")]
        public string CNOMINEELASTNAME
        {
            get { return _CNOMINEELASTNAME; }
            set { SetValue(ref _CNOMINEELASTNAME, value, "CNOMINEELASTNAME"); }
        }

        private string _CNOMINEEADDRESS1;
        [Display(Name = "Address 1")]
        public string CNOMINEEADDRESS1
        {
            get { return _CNOMINEEADDRESS1; }
            set { SetValue(ref _CNOMINEEADDRESS1, value, "CNOMINEEADDRESS1"); }
        }

        private string _CNOMINEEADDRESS2;
        [Display(Name = "Address 2")]
        public string CNOMINEEADDRESS2
        {
            get { return _CNOMINEEADDRESS2; }
            set { SetValue(ref _CNOMINEEADDRESS2, value, "CNOMINEEADDRESS2"); }
        }

        private string _CNOMINEEADDRESS3;
        [Display(Name = "Address 3")]
        public string CNOMINEEADDRESS3
        {
            get { return _CNOMINEEADDRESS3; }
            set { SetValue(ref _CNOMINEEADDRESS3, value, "CNOMINEEADDRESS3"); }
        }

        private string _CNOMINEECITY;
        [Display(Name = "City")]
        public string CNOMINEECITY
        {
            get { return _CNOMINEECITY; }
            set { SetValue(ref _CNOMINEECITY, value, "CNOMINEECITY"); }
        }

        private string _CNOMINEESTATE;
        [Display(Name = "State")]
        public string CNOMINEESTATE
        {
            get { return _CNOMINEESTATE; }
            set { SetValue(ref _CNOMINEESTATE, value, "CNOMINEESTATE"); }
        }

        private string _CNOMINEECOUNTRY;
        [Display(Name = "Country")]
        public string CNOMINEECOUNTRY
        {
            get { return _CNOMINEECOUNTRY; }
            set { SetValue(ref _CNOMINEECOUNTRY, value, "CNOMINEECOUNTRY"); }
        }

        /// <summary>
        /// Kept as a string, so leading zeros survive and no numeric parsing is attempted.
        /// </summary>
        private string _CNOMINEEPIN;
        [Display(Name = "Pin")]
        public string CNOMINEEPIN
        {
            get { return _CNOMINEEPIN; }
            set { SetValue(ref _CNOMINEEPIN, value, "CNOMINEEPIN"); }
        }

        /// <summary>
        /// Kept as a string rather than a bool, so any marker the caller supplies passes through
        /// unchanged, and nothing here ties it to the birth date below.
        /// </summary>
        private string _CMINOR;
        [Display(Name = "Minor")]
        public string CMINOR
        {
            get { return _CMINOR; }
            set { SetValue(ref _CMINOR, value, "CMINOR"); }
        }

        /// <summary>
        /// Nullable, so a nominee with no recorded birth date stays null instead of carrying a
        /// placeholder date.
        /// </summary>
        private DateTime? _DMINORDATEOFBIRTH;
        [Display(Name = "Birth Date")]
        public DateTime? DMINORDATEOFBIRTH
        {
            get { return _DMINORDATEOFBIRTH; }
            set { SetValue(ref _DMINORDATEOFBIRTH, value, "DMINORDATEOFBIRTH"); }
        }

        /// <summary>
        /// Not nullable, unlike the birth date, so if it is never assigned it reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DNOMINEESETUPDATE;
        [Display(Name = "Setup Date")]
        public DateTime DNOMINEESETUPDATE
        {
            get { return _DNOMINEESETUPDATE; }
            set { SetValue(ref _DNOMINEESETUPDATE, value, "DNOMINEESETUPDATE"); }
        }

        private string _CNOMINEEEMAIL;
        [Display(Name = "Email")]
        public string CNOMINEEEMAIL
        {
            get { return _CNOMINEEEMAIL; }
            set { SetValue(ref _CNOMINEEEMAIL, value, "CNOMINEEEMAIL"); }
        }

        private string _CNOMINEEPHONE;
        [Display(Name = "Phone")]
        public string CNOMINEEPHONE
        {
            get { return _CNOMINEEPHONE; }
            set { SetValue(ref _CNOMINEEPHONE, value, "CNOMINEEPHONE"); }
        }

        /// <summary>
        /// PAN, UID and the telephone indicator are plain strings stored as given, with no format
        /// or length rule applied here.
        /// </summary>
        private string _CNOMINEEPAN;
        [Display(Name = "Pan")]
        public string CNOMINEEPAN
        {
            get { return _CNOMINEEPAN; }
            set { SetValue(ref _CNOMINEEPAN, value, "CNOMINEEPAN"); }
        }

        private string _CNOMINEEUID;
        [Display(Name = "UID")]
        public string CNOMINEEUID
        {
            get { return _CNOMINEEUID; }
            set { SetValue(ref _CNOMINEEUID, value, "CNOMINEEUID"); }
        }

        private string _CNOMINEETELIND;
        [Display(Name = "Tel Indicator")]
        public string CNOMINEETELIND
        {
            get { return _CNOMINEETELIND; }
            set { SetValue(ref _CNOMINEETELIND, value, "CNOMINEETELIND"); }
        }

        private int _NNOMINEENO;
        /// <summary>
        /// Same name and type as NNOMINEENO on ClientGRNomineeSC, so a nominee and its guardian
        /// carry the same number field.
        /// </summary>
        [Display(Name = "Holder No")]
        public int NNOMINEENO
        {
            get { return _NNOMINEENO; }
            set { SetValue(ref _NNOMINEENO, value, "NNOMINEENO"); }
        }

        /// <summary>
        /// The numeric code and the relationship text below are separate properties, and nothing
        /// here keeps them consistent with each other.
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

        /// <summary>
        /// A whole-number percentage with no range check, so values below 0 or above 100 are
        /// accepted, and the total across an account's nominees is not checked here.
        /// </summary>
        private int _NSHAREPERCENT;
        [Display(Name = "Share percent")]
        public int NSHAREPERCENT
        {
            get { return _NSHAREPERCENT; }
            set { SetValue(ref _NSHAREPERCENT, value, "NSHAREPERCENT"); }
        }
    }
}
