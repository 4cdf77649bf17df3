/*
 * One entry of a unique client code (UCC) help list.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class UCCCMID : ModelBase<UCCCMID>
    {
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CCMNAME; public string CCMNAME { get { return _CCMNAME; } set { SetValue(ref _CCMNAME, value, nameof(CCMNAME)); } }
    }
}
