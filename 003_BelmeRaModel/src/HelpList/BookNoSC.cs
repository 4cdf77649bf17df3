/*
 * A slip book of the firm: book number, its first and last slip number and the slip number looked
 * up.
 */
namespace BelmeRa.Model.HelpList
{
    public class BookNoSC : ModelBase<BookNoSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NBOOKNUMBER; public long NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private long _NSTARTSLIPNO; public long NSTARTSLIPNO { get { return _NSTARTSLIPNO; } set { SetValue(ref _NSTARTSLIPNO, value, nameof(NSTARTSLIPNO)); } }
        private long _NENDSLIPNO; public long NENDSLIPNO { get { return _NENDSLIPNO; } set { SetValue(ref _NENDSLIPNO, value, nameof(NENDSLIPNO)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
    }
}
