/*
 * Describes one annual maintenance charge scheme entry. It holds the scheme code and description,
 * a date range, a year with its amount, fixed and lifetime flags, and a fee code with its
 * description, all tied to a firm and a DP id. Most properties write through the inherited
 * SetValue with their own name as a string. The two date fields are public, however, so code that
 * assigns _DFROMDATE or _DTTODATE directly skips SetValue entirely. The firm number getter
 * substitutes a default whenever the stored value is zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class AMCChargesMasterSC : ModelBase<AMCChargesMasterSC>
    {
        private int _NFIRMNUMBER;
        private long _NDPID;
        private string _CAMCSCHEMECODE;
        private string _CAMCSCHEMEDESC;
        /// <summary>
        /// This is a public field, so assigning to it bypasses the DFROMDATE setter and SetValue,
        /// even though the property reads the same storage. _DTTODATE below works the same way.
        /// </summary>
        public DateTime _DFROMDATE;
        public DateTime _DTTODATE;
        private int _NYEAR;
        private double? _NAMOUNT;
        private String _CISFIXED;
        private String _CISLIFETIME;
        private int _NAMCCODE;
        private string _CFEESDESC;
        public AMCChargesMasterSC()
        {

        }

        [Display(Name = "CFEESDESC")]
        public string CFEESDESC
        {
            get { return _CFEESDESC; }
            set
            {
                SetValue(ref _CFEESDESC, value, "CFEESDESC");
            }
        }

        [Display(Name = "NAMCCODE")]
        public int NAMCCODE
        {
            get { return _NAMCCODE; }
            set
            {
                SetValue(ref _NAMCCODE, value, "NAMCCODE");
            }
        }
        /// <summary>
        /// This property has no Display attribute, so it keeps its own name wherever display
        /// metadata is read.
        /// </summary>
        public long NDPID
        {
            get { return _NDPID; }
            set
            {
                SetValue(ref _NDPID, value, "NDPID");
            }
        }

        /// <summary>
        /// Zero means unset. With _NFIRMNUMBER at 0, the getter returns DefaultValue.FirmNumber;
        /// after setting 5, it returns 5. Setting 0 stores 0, which then reads back as the default
        /// again.
        /// </summary>
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }
        [Display(Name = "Scheme Code")]
        public string CAMCSCHEMECODE
        {
            get { return _CAMCSCHEMECODE; }
            set
            {
                SetValue(ref _CAMCSCHEMECODE, value, "CAMCSCHEMECODE");
            }
        }
        [Display(Name = "Scheme Description")]
        public string CAMCSCHEMEDESC
        {
            get { return _CAMCSCHEMEDESC; }
            set
            {
                SetValue(ref _CAMCSCHEMEDESC, value, "CAMCSCHEMEDESC");
            }
        }

        [Display(Name = "From Date")]
        public DateTime DFROMDATE
        {
            get { return _DFROMDATE; }

            set
            {
                SetValue(ref _DFROMDATE, value, "DFROMDATE");
            }
        }

        [Display(Name = "To Date")]
        public DateTime DTTODATE
        {
            get { return _DTTODATE; }

            set
            {
                SetValue(ref _DTTODATE, value, "DTTODATE");
            }
        }

        /// <summary>
        /// This is nullable, so "no amount" (null) stays distinct from an amount of 0.0.
        /// </summary>
        [Display(Name = "Fixed Amount")]
        public double? NAMOUNT
        {
            get { return _NAMOUNT; }

            set
            {
                SetValue(ref _NAMOUNT, value, "NAMOUNT");
            }
        }


        [Display(Name = "YEAR")]
        public int NYEAR
        {
            get { return _NYEAR; }

            set
            {
                SetValue(ref _NYEAR, value, "NYEAR");
            }
        }

        /// <summary>
        /// CISFIXED and CISLIFETIME are strings rather than bools, so whatever flag values the
        /// source supplies pass through unchanged.
        /// </summary>
        [Display(Name = "CISFIXED")]
        public String CISFIXED
        {
            get { return _CISFIXED; }
            set
            {
                SetValue(ref _CISFIXED, value, "CISFIXED");
            }
        }

        [Display(Name = "CISLIFETIME")]
        public String CISLIFETIME
        {
            get { return _CISLIFETIME; }
            set
            {
                SetValue(ref _CISLIFETIME, value, "CISLIFETIME");
            }
        }

    }

}
