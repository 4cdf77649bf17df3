/*
 * A PAN exemption code and its description.
 */
namespace BelmeRa.Model.HelpList
{
    /// <summary>
    /// Both members are strings that start as null; the class does not tie a description to a code,
    /// so a caller sets the pair together.
    /// </summary>
    public class PANEXEMPTSC : ModelBase<PANEXEMPTSC>
    {
        private string _CEXEMPTIONCODE; public string CEXEMPTIONCODE { get { return _CEXEMPTIONCODE; } set { SetValue(ref _CEXEMPTIONCODE, value, nameof(CEXEMPTIONCODE)); } }
        private string _CEXEMPTIONDESCRIPTION; public string CEXEMPTIONDESCRIPTION { get { return _CEXEMPTIONDESCRIPTION; } set { SetValue(ref _CEXEMPTIONDESCRIPTION, value, nameof(CEXEMPTIONDESCRIPTION)); } }
    }
}
