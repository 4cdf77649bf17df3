/*
 * The courier document search and save request: firm, lot number, entry date, search-by choice,
 * filter code, from code and description, in/out flag and file name.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The request is a flat set of settable values shared between search and save. Each setter
    /// forwards its field, value and nameof name to SetValue from ModelBase.
    /// </summary>
    public class CourierDocDetailsParamSC : ModelBase<CourierDocDetailsParamSC>
    {
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CFILTERCODE; public string CFILTERCODE { get { return _CFILTERCODE; } set { SetValue(ref _CFILTERCODE, value, nameof(CFILTERCODE)); } }
        private string _CFROMCODE; public string CFROMCODE { get { return _CFROMCODE; } set { SetValue(ref _CFROMCODE, value, nameof(CFROMCODE)); } }
        private string _CFROMDESC; public string CFROMDESC { get { return _CFROMDESC; } set { SetValue(ref _CFROMDESC, value, nameof(CFROMDESC)); } }
        /// <summary>
        /// CINOUTFLAG and CSEARCHBY are plain strings. No allowed values are enforced in this
        /// class.
        /// </summary>
        private string _CINOUTFLAG; public string CINOUTFLAG { get { return _CINOUTFLAG; } set { SetValue(ref _CINOUTFLAG, value, nameof(CINOUTFLAG)); } }
        private string _CSEARCHBY; public string CSEARCHBY { get { return _CSEARCHBY; } set { SetValue(ref _CSEARCHBY, value, nameof(CSEARCHBY)); } }
        /// <summary>
        /// DENTRYDATE is non-nullable, so a request built without an entry date carries
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// nlotno is a long and lower case. nameof passes that exact spelling to SetValue.
        /// </summary>
        private long _nlotno; public long nlotno { get { return _nlotno; } set { SetValue(ref _nlotno, value, nameof(nlotno)); } }
    }
}
