/*
 * The signature re-import filter: firm, option and an optional date range. Every value goes
 * through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    public class ReImportSignatureParam : ModelBase<ReImportSignatureParam>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private DateTime? _DFROMDATE; public DateTime? DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime? _DTODATE; public DateTime? DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
