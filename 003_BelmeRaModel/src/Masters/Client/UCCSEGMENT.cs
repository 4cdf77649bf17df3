/*
 * One entry of a unique client code (UCC) help list.
 */
namespace BelmeRa.Model.Masters.Client
{
    public class UCCSEGMENT : ModelBase<UCCSEGMENT>
    {
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CSEGMENTDESC; public string CSEGMENTDESC { get { return _CSEGMENTDESC; } set { SetValue(ref _CSEGMENTDESC, value, nameof(CSEGMENTDESC)); } }
    }
}
