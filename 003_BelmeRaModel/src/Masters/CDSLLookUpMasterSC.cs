/*
 * One entry of the depository lookup master: the list it belongs to and its text.
 */

namespace BelmeRa.Model.Masters
{
    public class CDSLLookUpMasterSC : ModelBase<CDSLLookUpMasterSC>
    {
        private string _CCDSLMASTER; public string CCDSLMASTER { get { return _CCDSLMASTER; } set { SetValue(ref _CCDSLMASTER, value, nameof(CCDSLMASTER)); } }
        private int _NOPTIONINDEX; public int NOPTIONINDEX { get { return _NOPTIONINDEX; } set { SetValue(ref _NOPTIONINDEX, value, nameof(NOPTIONINDEX)); } }
    }
}
