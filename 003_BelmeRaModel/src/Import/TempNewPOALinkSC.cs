/*
 * One POA of an imported POA master file, with its import status and remarks.
 */
using System;

namespace BelmeRa.Model.Import
{
    public class TempNewPOALinkSC : ImportBaseSC
    {
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CPOANAME; public string CPOANAME { get { return _CPOANAME; } set { SetValue(ref _CPOANAME, value, nameof(CPOANAME)); } }
        private DateTime _DPOADATE; public DateTime DPOADATE { get { return _DPOADATE; } set { SetValue(ref _DPOADATE, value, nameof(DPOADATE)); } }
        private string _CPOATYPE; public string CPOATYPE { get { return _CPOATYPE; } set { SetValue(ref _CPOATYPE, value, nameof(CPOATYPE)); } }
    }
}
