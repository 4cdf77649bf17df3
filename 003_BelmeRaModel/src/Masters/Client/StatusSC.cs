/*
 * One customer status of the client master, with the product it belongs to.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds the product number and the status code twice each, once as a string and once as an
    /// int. The setters are independent: assigning NCUSTOMERSTATUSCODE = 5 leaves
    /// CCUSTOMERSTATUSCODE at whatever it was, so keeping each pair consistent is the caller's job.
    /// </summary>
    public class StatusSC : ModelBase<StatusSC>
    {
        private string _CCUSTOMERPRODUCTNO; public string CCUSTOMERPRODUCTNO { get { return _CCUSTOMERPRODUCTNO; } set { SetValue(ref _CCUSTOMERPRODUCTNO, value, nameof(CCUSTOMERPRODUCTNO)); } }
        /// <summary>
        /// CCUSTOMERSTATUS is separate text, and it is not derived from either status code.
        /// </summary>
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CCUSTOMERSTATUSCODE; public string CCUSTOMERSTATUSCODE { get { return _CCUSTOMERSTATUSCODE; } set { SetValue(ref _CCUSTOMERSTATUSCODE, value, nameof(CCUSTOMERSTATUSCODE)); } }
        private int _NCUSTOMERPRODUCTNO; public int NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
    }
}
