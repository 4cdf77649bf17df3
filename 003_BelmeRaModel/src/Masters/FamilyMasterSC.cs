/*
 * Describes a family grouping of accounts, with its branch, address, contact, firm and DP, and its
 * activation and deactivation dates. Each setter passes its value and its own name as a string to
 * SetValue from ModelBase. Only the family code, family name and branch name carry SearchGrid
 * widths for search results. GetPropertyError runs the base checks first and then adds a
 * family-code check. The firm number falls back to a default whenever it is zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace BelmeRa.Model.Masters
{
    public class FamilyMasterSC : ModelBase<FamilyMasterSC>
    {
        private string _CFAMILYCODE;
        private string _CFAMILYNAME;
        private string _CBRANCHCODE;
        private string _CBRANCHNAME;
        private string _CFAMILYADDRESS1;
        private string _CFAMILYADDRESS2;
        private string _CFAMILYADDRESS3;
        private string _CFAMILYSTATE;
        private string _CFAMILYCITY;
        private string _CFAMILYPIN;
        private string _CFAMILYEMAIL;
        private int _NFIRMNUMBER;
        /// <summary>
        /// The DP ID is a 64-bit integer whose unset value is zero. Unlike the firm number, it has
        /// no fallback.
        /// </summary>
        private Int64 _NDPID;
        private string _CFAMILYCOUNTRY;
        private string _CCONTACTPERSON;
        private string _CDESIGNATION;
        /// <summary>
        /// Both dates are nullable, so a family with no activation or deactivation recorded keeps
        /// null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _DDEACTIVATEDATE;
        private DateTime? _DACTIVATEDATE;
        private string _COLDBRANCHCODE;

        [SearchGrid(Width = 100)]
        [Display(Name = "Family Code")]
        public string CFAMILYCODE
        {
            get { return _CFAMILYCODE; }
            set
            {
                SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE");
            }
        }

        [SearchGrid(Width = 200)]
        [Display(Name = "Family Name")]
        public string CFAMILYNAME
        {
            get { return _CFAMILYNAME; }
            set
            {
                SetValue(ref _CFAMILYNAME, value, "CFAMILYNAME");
            }
        }

        /// <summary>
        /// Like COLDBRANCHCODE, this field has no AutoGenerateField = false, so displays generated
        /// from Display attributes include it.
        /// </summary>
        [Display(Name = "Branch Code")]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set
            {
                SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE");
            }
        }

        [SearchGrid(Width = 200)]
        [Display(Name = "Branch Name")]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set
            {
                SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME");
            }
        }

        /// <summary>
        /// AutoGenerateField = false keeps this field and the following address, contact, firm, DP
        /// and date fields out of any display generated from Display attributes. Their values still
        /// travel with the model.
        /// </summary>
        [Display(Name = "Address 1", AutoGenerateField = false)]
        public string CFAMILYADDRESS1
        {
            get { return _CFAMILYADDRESS1; }
            set
            {
                SetValue(ref _CFAMILYADDRESS1, value, "CFAMILYADDRESS1");
            }
        }

        [Display(Name = "Family Address 2", AutoGenerateField = false)]
        public string CFAMILYADDRESS2
        {
            get { return _CFAMILYADDRESS2; }
            set
            {
                SetValue(ref _CFAMILYADDRESS2, value, "CFAMILYADDRESS2");
            }
        }

        [Display(Name = "Family Address 3", AutoGenerateField = false)]
        public string CFAMILYADDRESS3
        {
            get { return _CFAMILYADDRESS3; }
            set
            {
                SetValue(ref _CFAMILYADDRESS3, value, "CFAMILYADDRESS3");
            }
        }

        [Display(Name = "Family Country", AutoGenerateField = false)]
        public string CFAMILYCOUNTRY
        {
            get { return _CFAMILYCOUNTRY; }
            set
            {
                SetValue(ref _CFAMILYCOUNTRY, value, "CFAMILYCOUNTRY");
            }
        }

        [Display(Name = "Family State", AutoGenerateField = false)]
        public string CFAMILYSTATE
        {
            get { return _CFAMILYSTATE; }
            set
            {
                SetValue(ref _CFAMILYSTATE, value, "CFAMILYSTATE");
            }
        }

        [Display(Name = "Family City", AutoGenerateField = false)]
        public string CFAMILYCITY
        {
            get { return _CFAMILYCITY; }
            set
            {
                SetValue(ref _CFAMILYCITY, value, "CFAMILYCITY");
            }
        }

        [Display(Name = "Family Pin", AutoGenerateField = false)]
        public string CFAMILYPIN
        {
            get { return _CFAMILYPIN; }
            set
            {
                SetValue(ref _CFAMILYPIN, value, "CFAMILYPIN");
            }
        }

        [Display(Name = "Family Email", AutoGenerateField = false)]
        public string CFAMILYEMAIL
        {
            get { return _CFAMILYEMAIL; }
            set
            {
                SetValue(ref _CFAMILYEMAIL, value, "CFAMILYEMAIL");
            }
        }

        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            // A stored 0 reads back as DefaultValue.FirmNumber, so a caller never sees 0 here.
            // With the field at 0 the getter returns the default, and with 7 it returns 7. Setting
            // 0 therefore restores the default rather than clearing the value.
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        [Display(Name="DP ID", AutoGenerateField = false)]
        public Int64 NDPID
        {
            get { return _NDPID; }
            set { SetValue(ref _NDPID, value, "NDPID"); }
        }

        [Display(Name = "CCONTACTPERSON", AutoGenerateField = false)]
        public string CCONTACTPERSON
        {
            get { return _CCONTACTPERSON; }
            set { SetValue(ref _CCONTACTPERSON, value, "CCONTACTPERSON"); }
        }

        [Display(Name = "CDESIGNATION", AutoGenerateField = false)]
        public string CDESIGNATION
        {
            get { return _CDESIGNATION; }
            set { SetValue(ref _CDESIGNATION, value, "CDESIGNATION"); }
        }

        [Display(Name = "DDEACTIVATEDATE", AutoGenerateField = false)]
        public DateTime? DDEACTIVATEDATE
        {
            get { return _DDEACTIVATEDATE; }
            set { SetValue(ref _DDEACTIVATEDATE, value, "DDEACTIVATEDATE"); }
        }

        [Display(Name = "DACTIVATEDATE", AutoGenerateField = false)]
        public DateTime? DACTIVATEDATE
        {
            get { return _DACTIVATEDATE; }
            set { SetValue(ref _DACTIVATEDATE, value, "DACTIVATEDATE"); }
        }

        /// <summary>
        /// Unlike most of the non-search fields, this one is not hidden from generated displays.
        /// </summary>
        [Display(Name = "Old Branch Code")]
        public string COLDBRANCHCODE
        {
            get { return _COLDBRANCHCODE; }
            set { SetValue(ref _COLDBRANCHCODE, value, "COLDBRANCHCODE"); }
        }
        
        /// <summary>
        /// Runs the base checks for the named property first, then applies this class's own checks.
        /// Only CFAMILYCODE has one; every other name gets the base result unchanged.
        /// </summary>
        public override void GetPropertyError(string propertyName, ErrorInfo info)
        {
            base.GetPropertyError(propertyName, info);

            switch (propertyName)
            {
                // The case label is the property name written as a string, so renaming the
                // property means changing this label as well.
                case "CFAMILYCODE":
                    ValidateStringEmpty(CFAMILYCODE);
                    break;
            }
        }
    }
}
