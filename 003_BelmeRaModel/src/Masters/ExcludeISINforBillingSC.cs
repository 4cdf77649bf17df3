/*
 * One ISIN left out of billing between a start and an end date.
 */
using System;

namespace BelmeRa.Model.Masters
{
    public class ExcludeISINforBillingSC : ModelBase<ExcludeISINforBillingSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// Both dates are non-nullable, so an unset bound reads DateTime.MinValue. Nothing here
        /// checks that DSTARTDATE comes before DENDDATE, so a later start with an earlier end is
        /// held as given.
        /// </summary>
        private DateTime _DENDDATE; public DateTime DENDDATE { get { return _DENDDATE; } set { SetValue(ref _DENDDATE, value, nameof(DENDDATE)); } }
        private DateTime _DSTARTDATE; public DateTime DSTARTDATE { get { return _DSTARTDATE; } set { SetValue(ref _DSTARTDATE, value, nameof(DSTARTDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NTRANNO is an int that reads 0 until set. No number is generated here.
        /// </summary>
        private int _NTRANNO; public int NTRANNO { get { return _NTRANNO; } set { SetValue(ref _NTRANNO, value, nameof(NTRANNO)); } }
    }
}
