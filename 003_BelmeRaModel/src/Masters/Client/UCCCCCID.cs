/*
 * One entry of a unique client code (UCC) help list.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class UCCCCCID : ModelBase<UCCCCCID>
    {
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private int _nclearinghouseid; public int nclearinghouseid { get { return _nclearinghouseid; } set { SetValue(ref _nclearinghouseid, value, nameof(nclearinghouseid)); } }
    }
}
