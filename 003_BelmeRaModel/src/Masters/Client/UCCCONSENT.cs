/*
 * One entry of a unique client code (UCC) help list.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class UCCCONSENT : ModelBase<UCCCONSENT>
    {
        private string _CCONSENTDESC; public string CCONSENTDESC { get { return _CCONSENTDESC; } set { SetValue(ref _CCONSENTDESC, value, nameof(CCONSENTDESC)); } }
        private string _CCONSENTFLAG; public string CCONSENTFLAG { get { return _CCONSENTFLAG; } set { SetValue(ref _CCONSENTFLAG, value, nameof(CCONSENTFLAG)); } }
    }
}
