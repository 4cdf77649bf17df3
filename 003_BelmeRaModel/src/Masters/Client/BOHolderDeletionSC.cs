/*
 * One joint holder of an account as the holder deletion screen lists it.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds a holder's name in three strings (first, middle, last), plus CHOLDER and an internal
    /// reference number, all as text. Rows are told apart by string values rather than by any
    /// numeric index.
    /// </summary>
    public class BOHolderDeletionSC : ModelBase<BOHolderDeletionSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// A full name has to be built from the three parts. Any part that was never set is null,
        /// so joining them must allow for missing pieces.
        /// </summary>
        private string _CCLIENTFIRSTNAME; public string CCLIENTFIRSTNAME { get { return _CCLIENTFIRSTNAME; } set { SetValue(ref _CCLIENTFIRSTNAME, value, nameof(CCLIENTFIRSTNAME)); } }
        private string _CCLIENTLASTNAME; public string CCLIENTLASTNAME { get { return _CCLIENTLASTNAME; } set { SetValue(ref _CCLIENTLASTNAME, value, nameof(CCLIENTLASTNAME)); } }
        private string _CCLIENTMIDDLENAME; public string CCLIENTMIDDLENAME { get { return _CCLIENTMIDDLENAME; } set { SetValue(ref _CCLIENTMIDDLENAME, value, nameof(CCLIENTMIDDLENAME)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// CHOLDER is a string, so any comparison or sorting on it is textual. For example, "10"
        /// sorts before "2".
        /// </summary>
        private string _CHOLDER; public string CHOLDER { get { return _CHOLDER; } set { SetValue(ref _CHOLDER, value, nameof(CHOLDER)); } }
    }
}
