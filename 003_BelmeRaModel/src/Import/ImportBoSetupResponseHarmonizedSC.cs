/*
 * Holds one line of a harmonized BO setup response: client ID, internal reference, the NRCRDNB and
 * line numbers, a status, and an error code with its description. Every property stores into its
 * own private field only through the inherited SetValue, which gets the field by reference and the
 * property name as a literal. New columns should follow the same pattern so all writes take one
 * path.
 */
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Import
{
    public class ImportBoSetupResponseHarmonizedSC : ImportBaseSC
    {
        string _CCLNTID;
        [Display(Name = "ID")]
        public string CCLNTID
        {
            get { return _CCLNTID; }
            set
            {
                SetValue(ref _CCLNTID, value, "CCLNTID");
            }
        }

        string _CINTLREFNB;
        [Display(Name = "CINTL REF NB")]
        public string CINTLREFNB
        {
            get { return _CINTLREFNB; }
            set
            {
                SetValue(ref _CINTLREFNB, value, "CINTLREFNB");
            }
        }

        /// <summary>
        /// An int, so a response line without this number reads as 0; NLINENB below behaves the
        /// same way.
        /// </summary>
        int _NRCRDNB;
        [Display(Name = "CRD NO.")]
        public int NRCRDNB
        {
            get { return _NRCRDNB; }
            set
            {
                SetValue(ref _NRCRDNB, value, "NRCRDNB");
            }
        }

        int _NLINENB;
        [Display(Name = "LINE NO.")]
        public int NLINENB
        {
            get { return _NLINENB; }
            set
            {
                SetValue(ref _NLINENB, value, "NLINENB");
            }
        }

        string _CSTATUS;
        [Display(Name = "STATUS")]
        public string CSTATUS
        {
            get { return _CSTATUS; }
            set
            {
                SetValue(ref _CSTATUS, value, "CSTATUS");
            }
        }

        /// <summary>
        /// Code and description are separate columns, so a grid can show the error code beside its
        /// text.
        /// </summary>
        string _CERRCD;
        [Display(Name = "ERR CD")]
        public string CERRCD
        {
            get { return _CERRCD; }
            set
            {
                SetValue(ref _CERRCD, value, "CERRCD");
            }
        }

        string _CERRDESC;
        [Display(Name = "ERR DESC")]
        public string CERRDESC
        {
            get { return _CERRDESC; }
            set
            {
                SetValue(ref _CERRDESC, value, "CERRDESC");
            }
        }   
    }
}
