/*
 * Holds three text search criteria for a CDSL pledge sub-type: pledge code, sub code and sub type,
 * each starting as null. Every getter reads its backing field directly, and every setter hands
 * that field by reference, with the new value, to SetValue from ModelBase. The SearchGrid
 * attribute on each property supplies its column header.
 */
using System;

namespace BelmeRa.Model.Masters
{
    public class CdslPledgeSubTypeSC : ModelBase<CdslPledgeSubTypeSC>
    {
        private string _CCDSLPLEDGECODE;
        /// <summary>
        /// Pledge Code
        /// </summary>
        [SearchGrid(Header = "Pledge Code")]
        public string CCDSLPLEDGECODE
        {
            get { return _CCDSLPLEDGECODE; }
            // Passing the field by reference lets the base class assign it.
            set { SetValue(ref _CCDSLPLEDGECODE, value); }
        }

        private string _CCDSLPLEDGESUBCODE;
        /// <summary>
        /// Sub Code
        /// </summary>
        [SearchGrid(Header = "Sub Code")]
        public string CCDSLPLEDGESUBCODE
        {
            get { return _CCDSLPLEDGESUBCODE; }
            set { SetValue(ref _CCDSLPLEDGESUBCODE, value); }
        }

        private string _CCDSLPLEDGESUBTYPE;
        /// <summary>
        /// Sub Type
        /// </summary>
        [SearchGrid(Header = "Sub Type")]
        public string CCDSLPLEDGESUBTYPE
        {
            get { return _CCDSLPLEDGESUBTYPE; }
            set { SetValue(ref _CCDSLPLEDGESUBTYPE, value); }
        }
    }
}
