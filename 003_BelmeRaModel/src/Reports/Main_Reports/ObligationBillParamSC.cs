/*
 * Carries one client BOID and an Isdelete flag on top of the inherited ReportBaseSC parameters;
 * both setters route through SetValue with the property name.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    [Serializable]
    public class ObligationBillParamSC : ReportBaseSC
    {
        private string _CCLIENTBOID;
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); }
        }

        private bool _Isdelete;
        public bool Isdelete
        {
            get { return _Isdelete; }
            set { SetValue(ref _Isdelete, value, nameof(Isdelete)); }
        }
    }
}
