/*
 * Holds segment search criteria: the segment code, its description and the LD segment code, all
 * strings that start as null. Each setter passes its backing field by reference to SetValue from
 * ModelBase, and each property names its grid header.
 */
namespace BelmeRa.Model.Masters
{
    public class SegmentMasterSC : ModelBase<SegmentMasterSC>
    {
        private string _CSEGMENTCODE;
        [SearchGrid(Header = "Segment Code")]
        public string CSEGMENTCODE
        {
            get { return _CSEGMENTCODE; }
            set { SetValue(ref _CSEGMENTCODE, value); }
        }

        private string _CSEGMENTDESC;
        [SearchGrid(Header = "Description")]
        public string CSEGMENTDESC
        {
            get { return _CSEGMENTDESC; }
            set { SetValue(ref _CSEGMENTDESC, value); }
        }

        /// <summary>
        /// The LD segment code sits beside the segment code as its own value.
        /// </summary>
        private string _CLDSEGMENT;
        [SearchGrid(Header = "LD Segment Code")]
        public string CLDSEGMENT
        {
            get { return _CLDSEGMENT; }
            set { SetValue(ref _CLDSEGMENT, value); }
        }


    }
}
