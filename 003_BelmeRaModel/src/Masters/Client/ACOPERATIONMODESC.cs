/*
 * One account operation mode offered on the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// This is a code and description pair. The setters pass both through the base SetValue with
    /// nameof names.
    /// </summary>
    public class ACOPERATIONMODESC : ModelBase<ACOPERATIONMODESC>
    {
        private string _COPERATIONDESC; public string COPERATIONDESC { get { return _COPERATIONDESC; } set { SetValue(ref _COPERATIONDESC, value, nameof(COPERATIONDESC)); } }
        private string _COPERATIONMODE; public string COPERATIONMODE { get { return _COPERATIONMODE; } set { SetValue(ref _COPERATIONMODE, value, nameof(COPERATIONMODE)); } }
    }
}
