/*
 * To whom an instruction slip book was issued, with the scanned image of its issue.
 */
using System;

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Each setter passes its backing field by ref to SetValue with its own nameof name.
    /// </summary>
    public class InwardControlIssueSC : ModelBase<InwardControlIssueSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        /// <summary>
        /// DISSUEDON cannot be null, so an issue with no date set reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DISSUEDON; public DateTime DISSUEDON { get { return _DISSUEDON; } set { SetValue(ref _DISSUEDON, value, nameof(DISSUEDON)); } }
        /// <summary>
        /// PSCANNEDIMAGE holds the image as raw bytes and stays null when no image is set.
        /// </summary>
        private byte[] _PSCANNEDIMAGE; public byte[] PSCANNEDIMAGE { get { return _PSCANNEDIMAGE; } set { SetValue(ref _PSCANNEDIMAGE, value, nameof(PSCANNEDIMAGE)); } }
    }
}
