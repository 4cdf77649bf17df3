/*
 * A master power of attorney: its internal reference id and account name.
 */
namespace BelmeRa.Model.Masters
{
    public class MasterPOASC : ModelBase<MasterPOASC>
    {
        private string _CPOAINTERNALREFID; public string CPOAINTERNALREFID { get { return _CPOAINTERNALREFID; } set { SetValue(ref _CPOAINTERNALREFID, value, nameof(CPOAINTERNALREFID)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
    }
}
