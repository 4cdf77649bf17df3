/*
 * Holds a consent flag search criterion as a number alongside its text description, each carrying
 * a SearchGrid header and writing through SetValue.
 */
namespace BelmeRa.Model.Masters
{
    public class ConsentFlagSC : ModelBase<ConsentFlagSC>
    {
        /// <summary>
        /// Being an int, the flag reads as zero rather than null until it is set.
        /// </summary>
        private int _NCONSENTFLAG;
        /// <summary>
        /// Consent Flag
        /// </summary>
        [SearchGrid(Header = "Consent Flag")]
        public int NCONSENTFLAG
        {
            get { return _NCONSENTFLAG; }
            set { SetValue(ref _NCONSENTFLAG, value); }
        }

        private string _CCONSENTDESC;
        /// <summary>
        /// Description
        /// </summary>
        [SearchGrid(Header = "Description")]
        public string CCONSENTDESC
        {
            get { return _CCONSENTDESC; }
            set { SetValue(ref _CCONSENTDESC, value); }
        }
    }
}
