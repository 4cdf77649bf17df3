/*
 * Holds the settings for an instructions import run: window types, firm, options, file details,
 * settlement checks, a transfer value, a POA import flag, a digital-import switch and a reason
 * code. It derives from ModelBase directly, so unlike ImportParamSC it carries no result counts.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class InstructionsParamSC : ModelBase<InstructionsParamSC>
    {
        public WindowType ImportType { get; set; }
        public int infirmnumber { get; set; }
        public string icmainoption { get; set; }
        public string icoption { get; set; }
        public string icimportfilename { get; set; }
        public string icusername { get; set; }
        public string idimpexpdate { get; set; }
        public string icimpexptime { get; set; }
        public string icfiledirectory { get; set; }
        public int infiletype { get; set; }
        public string icchecksettlement { get; set; }
        public string icsettlement { get; set; }
        public int inpmstransfer { get; set; }
        public string icpoaimport { get; set; }
        /// <summary>
        /// The members have explicit values 0, 1 and 2, so stored integers keep mapping to the same
        /// member even if the members are reordered.
        /// </summary>
        public enum SelectTypeFormat
        {
            NormalEasiest = 0,
            Easiest = 1,
            EDIS = 2,
            First = 3,
            Second = 4

        }
        public string UseDigitalFileName { get; set; }

        int _NFIRMNUMBER;
        public int NFIRMNUMBER
        {
            // A stored 0 never comes back: setting 0 makes the getter return
            // DefaultValue.FirmNumber, while setting 5 returns 5. Unlike infirmnumber, which
            // returns whatever was set.
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        public string ISDIGITALIMPORT { get; set; }

        public int InstReasoncode { get; set; }

        public WindowType MainWindowType { get; set; }
    }
}
