/*
 * Holds one saved grid layout: key, text and binary values, a layout name and description, a
 * numeric id and a default flag. Every property setter stores into its private backing field
 * through the inherited SetValue, passing the field by reference plus the property name as text,
 * so any change handling lives in the base class.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;


namespace BelmeRa.Model
{
    public class GridControlLayoutSC : ModelBase<GridControlLayoutSC>
    {
        private string _CKEY;
        private string _CVALUE;
        private string _CLAYOUTNAME;
        private string _CLAYOUTDESCRIPTION;
        /// <summary>
        /// Stored and handed out by reference, so changes made inside the array do not pass through
        /// the setter.
        /// </summary>
        private byte[] _BVALUE;
        private int _NLAYOUTID;
        private bool _ISDEFAULT;

        [Display(Name = "ISDEFAULT")]
        public bool ISDEFAULT
        {
            get { return _ISDEFAULT; }
            set
            {
                // The name literal matches the property name exactly; keep the two in step when
                // renaming a property.
                SetValue(ref _ISDEFAULT, value, "ISDEFAULT");
            }
        }

        [Display(Name = "NLAYOUTID")]
        public int NLAYOUTID
        {
            get { return _NLAYOUTID; }
            set
            {
                SetValue(ref _NLAYOUTID, value, "NLAYOUTID");
            }
        }

        /// <summary>
        /// Display labels for the text properties are lowercase, unlike the uppercase labels on
        /// ISDEFAULT, NLAYOUTID and BVALUE.
        /// </summary>
        [Display(Name = "ckey")]
        public string CKEY
        {
            get { return _CKEY; }
            set
            {
                SetValue(ref _CKEY, value, "CKEY");
            }
        }
        [Display(Name = "cvalue")]
        public string CVALUE
        {
            get { return _CVALUE; }
            set
            {
                SetValue(ref _CVALUE, value, "CVALUE");
            }
        }
        [Display(Name = "BVALUE")]
        public byte[] BVALUE
        {
            get { return _BVALUE; }
            set
            {
                SetValue(ref _BVALUE, value, "BVALUE");
            }
        }
        [Display(Name = "clayoutname")]
        public string CLAYOUTNAME
        {
            get { return _CLAYOUTNAME; }
            set
            {
                SetValue(ref _CLAYOUTNAME, value, "CLAYOUTNAME");
            }
        }
        [Display(Name = "clayoutdescription")]
        public string CLAYOUTDESCRIPTION
        {
            get { return _CLAYOUTDESCRIPTION; }
            set
            {
                SetValue(ref _CLAYOUTDESCRIPTION, value, "CLAYOUTDESCRIPTION");
            }
        }
    }
}
