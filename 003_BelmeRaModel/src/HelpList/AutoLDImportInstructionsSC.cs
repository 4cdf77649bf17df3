/*
 * Instructions imported automatically from the LD system: the instruction type, slip number and
 * number of instructions, as the help list shows them.
 */
namespace BelmeRa.Model.HelpList
{
    public class AutoLDImportInstructionsSC : ModelBase<AutoLDImportInstructionsSC>
    {
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private int _NNOOFINSTRUCTIONS; public int NNOOFINSTRUCTIONS { get { return _NNOOFINSTRUCTIONS; } set { SetValue(ref _NNOOFINSTRUCTIONS, value, nameof(NNOOFINSTRUCTIONS)); } }
    }
}
