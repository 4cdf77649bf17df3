/*
 * The BO modification files uploaded through the depository API: upload date, file code, firm.
 * Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Import
{
    public class BoModifyFilesUsingAPISC : ModelBase<BoModifyFilesUsingAPISC>
    {
        private string _NFIRMNUMBER; public string NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime? _DUPLOADDATE; public DateTime? DUPLOADDATE { get { return _DUPLOADDATE; } set { SetValue(ref _DUPLOADDATE, value, nameof(DUPLOADDATE)); } }
        private string _CFILECODE; public string CFILECODE { get { return _CFILECODE; } set { SetValue(ref _CFILECODE, value, nameof(CFILECODE)); } }
    }
}
