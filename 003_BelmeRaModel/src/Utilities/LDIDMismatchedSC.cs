/*
 * One client whose back-office (LD) id does not match: POA and client codes. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// One client's mismatch row, with lower-case property names. Each setter hands SetValue the
    /// backing field by ref, the new value and nameof the property, so renaming a property also
    /// changes the name string SetValue receives.
    /// </summary>
    public class LDIDMismatchedSC : ModelBase<LDIDMismatchedSC>
    {
        /// <summary>
        /// The client's BO id, held as a string like every other field here.
        /// </summary>
        private string _cclientboid; public string cclientboid { get { return _cclientboid; } set { SetValue(ref _cclientboid, value, nameof(cclientboid)); } }
        private string _cclientname; public string cclientname { get { return _cclientname; } set { SetValue(ref _cclientname, value, nameof(cclientname)); } }
        /// <summary>
        /// The POA id as a string; its status text sits in cpoastatusdesc.
        /// </summary>
        private string _cpoaid; public string cpoaid { get { return _cpoaid; } set { SetValue(ref _cpoaid, value, nameof(cpoaid)); } }
        private string _cpoastatusdesc; public string cpoastatusdesc { get { return _cpoastatusdesc; } set { SetValue(ref _cpoastatusdesc, value, nameof(cpoastatusdesc)); } }
        /// <summary>
        /// The client code and the internal code are set independently of each other.
        /// </summary>
        private string _cclientcode; public string cclientcode { get { return _cclientcode; } set { SetValue(ref _cclientcode, value, nameof(cclientcode)); } }
        private string _cinternalcode; public string cinternalcode { get { return _cinternalcode; } set { SetValue(ref _cinternalcode, value, nameof(cinternalcode)); } }
    }
}
