/*
 * One customer sub-status of the client master, with the status and product it belongs to.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Carries product, status and sub-status codes. The product and sub-status codes each have a
    /// string and an int copy, but the status code has only the int NCUSTOMERSTATUSCODE. As in
    /// StatusSC, the setters never sync the copies, and CSUBSTATUS is stored apart from all of
    /// them.
    /// </summary>
    public class SubStatusSC : ModelBase<SubStatusSC>
    {
        private string _CCUSTOMERPRODUCTNO; public string CCUSTOMERPRODUCTNO { get { return _CCUSTOMERPRODUCTNO; } set { SetValue(ref _CCUSTOMERPRODUCTNO, value, nameof(CCUSTOMERPRODUCTNO)); } }
        private string _CCUSTOMERSUBSTATUSCODE; public string CCUSTOMERSUBSTATUSCODE { get { return _CCUSTOMERSUBSTATUSCODE; } set { SetValue(ref _CCUSTOMERSUBSTATUSCODE, value, nameof(CCUSTOMERSUBSTATUSCODE)); } }
        private string _CSUBSTATUS; public string CSUBSTATUS { get { return _CSUBSTATUS; } set { SetValue(ref _CSUBSTATUS, value, nameof(CSUBSTATUS)); } }
        private int _NCUSTOMERPRODUCTNO; public int NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
        /// <summary>
        /// The int members start at 0, so a new instance reads as code 0 at all three levels until
        /// each is assigned. A caller cannot tell that apart from a real code 0.
        /// </summary>
        private int _NCUSTOMERSUBSTATUSCODE; public int NCUSTOMERSUBSTATUSCODE { get { return _NCUSTOMERSUBSTATUSCODE; } set { SetValue(ref _NCUSTOMERSUBSTATUSCODE, value, nameof(NCUSTOMERSUBSTATUSCODE)); } }
    }
}
