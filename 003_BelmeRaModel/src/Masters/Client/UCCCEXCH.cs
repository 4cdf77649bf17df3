/*
 * One entry of a unique client code (UCC) help list.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class UCCCEXCH : ModelBase<UCCCEXCH>
    {
        private string _CEXCHSHORTCODE; public string CEXCHSHORTCODE { get { return _CEXCHSHORTCODE; } set { SetValue(ref _CEXCHSHORTCODE, value, nameof(CEXCHSHORTCODE)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
    }
}
