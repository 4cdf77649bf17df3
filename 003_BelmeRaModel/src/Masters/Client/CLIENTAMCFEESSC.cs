/*
 * One annual maintenance charge scheme of a client with the dates it applies between.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    public class CLIENTAMCFEESSC : ModelBase<CLIENTAMCFEESSC>
    {
        private string _CAMCSCHEMECODE; public string CAMCSCHEMECODE { get { return _CAMCSCHEMECODE; } set { SetValue(ref _CAMCSCHEMECODE, value, nameof(CAMCSCHEMECODE)); } }
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
    }
}
