/*
 * One client of a POA instruction with its POA details, or one clearing member (CM id and name)
 * offered by the client UCC register.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class POAClientDetailsSC : ModelBase<POAClientDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CCMNAME; public string CCMNAME { get { return _CCMNAME; } set { SetValue(ref _CCMNAME, value, nameof(CCMNAME)); } }
    }
}
