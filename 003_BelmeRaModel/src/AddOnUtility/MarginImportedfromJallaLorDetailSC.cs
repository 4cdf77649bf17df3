/*
 * A batch of margin instructions imported from the front office: batch number, date, file
 * type, firm. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    public class MarginImportedfromJallaLorDetailSC : ModelBase<MarginImportedfromJallaLorDetailSC>
    {
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        private int _FILETYPE; public int FILETYPE { get { return _FILETYPE; } set { SetValue(ref _FILETYPE, value, nameof(FILETYPE)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
    }
}
